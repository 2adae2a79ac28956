namespace MILELOR.Food.POS
{
    partial class FrmDeskNumber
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
            this.txtNumber = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.btnexEse = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnexOk = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex00 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnexClear = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex7 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx15 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex8 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex3 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex4 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex6 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex5 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex9 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex2 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnex0 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnexdel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.trmFocus = new System.Windows.Forms.Timer(this.components);
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnexEse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexClear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexdel)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(351, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(315, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "修改人数";
            // 
            // txtNumber
            // 
            this.txtNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNumber.EnterToTab = false;
            this.txtNumber.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Bold);
            this.txtNumber.Location = new System.Drawing.Point(12, 66);
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(331, 33);
            this.txtNumber.TabIndex = 2;
            this.txtNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnexEse
            // 
            this.btnexEse.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnexEse.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnexEse.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnexEse.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnexEse.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnexEse.ButtonText = "取 消";
            this.btnexEse.buttonValue = null;
            this.btnexEse.CornerRadius = 8;
            this.btnexEse.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnexEse.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnexEse.Grp = 2;
            this.btnexEse.Location = new System.Drawing.Point(266, 292);
            this.btnexEse.Name = "btnexEse";
            this.btnexEse.Size = new System.Drawing.Size(80, 79);
            this.btnexEse.TabIndex = 110;
            this.btnexEse.TabStop = false;
            this.btnexEse.Tag = "cancel";
            this.btnexEse.Text = "取消";
            this.btnexEse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnexEse.UseVisualStyleBackColor = true;
            // 
            // btnexOk
            // 
            this.btnexOk.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnexOk.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnexOk.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnexOk.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnexOk.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnexOk.ButtonText = "确 定";
            this.btnexOk.buttonValue = null;
            this.btnexOk.CornerRadius = 8;
            this.btnexOk.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnexOk.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnexOk.Grp = 2;
            this.btnexOk.Location = new System.Drawing.Point(266, 376);
            this.btnexOk.Name = "btnexOk";
            this.btnexOk.Size = new System.Drawing.Size(80, 79);
            this.btnexOk.TabIndex = 109;
            this.btnexOk.TabStop = false;
            this.btnexOk.Tag = "enter";
            this.btnexOk.Text = "确定";
            this.btnexOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnexOk.UseVisualStyleBackColor = true;
            // 
            // btnex00
            // 
            this.btnex00.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnex00.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnex00.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnex00.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnex00.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnex00.ButtonText = "00";
            this.btnex00.buttonValue = null;
            this.btnex00.CornerRadius = 8;
            this.btnex00.ForeColor = System.Drawing.Color.Black;
            this.btnex00.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnex00.Grp = 2;
            this.btnex00.Location = new System.Drawing.Point(180, 376);
            this.btnex00.Name = "btnex00";
            this.btnex00.Size = new System.Drawing.Size(80, 79);
            this.btnex00.TabIndex = 108;
            this.btnex00.TabStop = false;
            this.btnex00.Tag = "00";
            this.btnex00.Text = "00";
            this.btnex00.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex00.UseVisualStyleBackColor = true;
            // 
            // btnexClear
            // 
            this.btnexClear.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnexClear.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnexClear.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Red;
            this.btnexClear.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnexClear.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnexClear.ButtonText = "清 除";
            this.btnexClear.buttonValue = null;
            this.btnexClear.CornerRadius = 8;
            this.btnexClear.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnexClear.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnexClear.Grp = 2;
            this.btnexClear.Location = new System.Drawing.Point(266, 206);
            this.btnexClear.Name = "btnexClear";
            this.btnexClear.Size = new System.Drawing.Size(80, 79);
            this.btnexClear.TabIndex = 107;
            this.btnexClear.TabStop = false;
            this.btnexClear.Tag = "clear";
            this.btnexClear.Text = "清除";
            this.btnexClear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnexClear.UseVisualStyleBackColor = true;
            // 
            // btnex7
            // 
            this.btnex7.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnex7.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnex7.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnex7.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnex7.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnex7.ButtonText = "7";
            this.btnex7.buttonValue = null;
            this.btnex7.CornerRadius = 8;
            this.btnex7.ForeColor = System.Drawing.Color.Black;
            this.btnex7.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnex7.Grp = 2;
            this.btnex7.Location = new System.Drawing.Point(9, 121);
            this.btnex7.Name = "btnex7";
            this.btnex7.Size = new System.Drawing.Size(80, 79);
            this.btnex7.TabIndex = 95;
            this.btnex7.TabStop = false;
            this.btnex7.Tag = "7";
            this.btnex7.Text = "7";
            this.btnex7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex7.UseVisualStyleBackColor = true;
            // 
            // buttonEx15
            // 
            this.buttonEx15.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.buttonEx15.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.buttonEx15.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.buttonEx15.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.buttonEx15.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.buttonEx15.ButtonText = ".";
            this.buttonEx15.buttonValue = null;
            this.buttonEx15.CornerRadius = 8;
            this.buttonEx15.ForeColor = System.Drawing.Color.Black;
            this.buttonEx15.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.buttonEx15.Grp = 2;
            this.buttonEx15.Location = new System.Drawing.Point(95, 376);
            this.buttonEx15.Name = "buttonEx15";
            this.buttonEx15.Size = new System.Drawing.Size(80, 79);
            this.buttonEx15.TabIndex = 106;
            this.buttonEx15.TabStop = false;
            this.buttonEx15.Tag = ".";
            this.buttonEx15.Text = ".";
            this.buttonEx15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx15.UseVisualStyleBackColor = true;
            // 
            // btnex8
            // 
            this.btnex8.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnex8.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnex8.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnex8.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnex8.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnex8.ButtonText = "8";
            this.btnex8.buttonValue = null;
            this.btnex8.CornerRadius = 8;
            this.btnex8.ForeColor = System.Drawing.Color.Black;
            this.btnex8.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnex8.Grp = 2;
            this.btnex8.Location = new System.Drawing.Point(95, 121);
            this.btnex8.Name = "btnex8";
            this.btnex8.Size = new System.Drawing.Size(80, 79);
            this.btnex8.TabIndex = 96;
            this.btnex8.TabStop = false;
            this.btnex8.Tag = "8";
            this.btnex8.Text = "8";
            this.btnex8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex8.UseVisualStyleBackColor = true;
            // 
            // btnex3
            // 
            this.btnex3.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnex3.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnex3.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnex3.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnex3.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnex3.ButtonText = "3";
            this.btnex3.buttonValue = null;
            this.btnex3.CornerRadius = 8;
            this.btnex3.ForeColor = System.Drawing.Color.Black;
            this.btnex3.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnex3.Grp = 2;
            this.btnex3.Location = new System.Drawing.Point(180, 291);
            this.btnex3.Name = "btnex3";
            this.btnex3.Size = new System.Drawing.Size(80, 79);
            this.btnex3.TabIndex = 103;
            this.btnex3.TabStop = false;
            this.btnex3.Tag = "3";
            this.btnex3.Text = "3";
            this.btnex3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex3.UseVisualStyleBackColor = true;
            // 
            // btnex4
            // 
            this.btnex4.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnex4.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnex4.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnex4.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnex4.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnex4.ButtonText = "4";
            this.btnex4.buttonValue = null;
            this.btnex4.CornerRadius = 8;
            this.btnex4.ForeColor = System.Drawing.Color.Black;
            this.btnex4.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnex4.Grp = 2;
            this.btnex4.Location = new System.Drawing.Point(9, 206);
            this.btnex4.Name = "btnex4";
            this.btnex4.Size = new System.Drawing.Size(80, 79);
            this.btnex4.TabIndex = 98;
            this.btnex4.TabStop = false;
            this.btnex4.Tag = "4";
            this.btnex4.Text = "4";
            this.btnex4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex4.UseVisualStyleBackColor = true;
            // 
            // btnex6
            // 
            this.btnex6.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnex6.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnex6.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnex6.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnex6.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnex6.ButtonText = "6";
            this.btnex6.buttonValue = null;
            this.btnex6.CornerRadius = 8;
            this.btnex6.ForeColor = System.Drawing.Color.Black;
            this.btnex6.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnex6.Grp = 2;
            this.btnex6.Location = new System.Drawing.Point(180, 206);
            this.btnex6.Name = "btnex6";
            this.btnex6.Size = new System.Drawing.Size(80, 79);
            this.btnex6.TabIndex = 100;
            this.btnex6.TabStop = false;
            this.btnex6.Tag = "6";
            this.btnex6.Text = "6";
            this.btnex6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex6.UseVisualStyleBackColor = true;
            // 
            // btnex5
            // 
            this.btnex5.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnex5.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnex5.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnex5.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnex5.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnex5.ButtonText = "5";
            this.btnex5.buttonValue = null;
            this.btnex5.CornerRadius = 8;
            this.btnex5.ForeColor = System.Drawing.Color.Black;
            this.btnex5.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnex5.Grp = 2;
            this.btnex5.Location = new System.Drawing.Point(95, 206);
            this.btnex5.Name = "btnex5";
            this.btnex5.Size = new System.Drawing.Size(80, 79);
            this.btnex5.TabIndex = 99;
            this.btnex5.TabStop = false;
            this.btnex5.Tag = "5";
            this.btnex5.Text = "5";
            this.btnex5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex5.UseVisualStyleBackColor = true;
            // 
            // btnex9
            // 
            this.btnex9.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnex9.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnex9.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnex9.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnex9.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnex9.ButtonText = "9";
            this.btnex9.buttonValue = null;
            this.btnex9.CornerRadius = 8;
            this.btnex9.ForeColor = System.Drawing.Color.Black;
            this.btnex9.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnex9.Grp = 2;
            this.btnex9.Location = new System.Drawing.Point(180, 121);
            this.btnex9.Name = "btnex9";
            this.btnex9.Size = new System.Drawing.Size(80, 79);
            this.btnex9.TabIndex = 97;
            this.btnex9.TabStop = false;
            this.btnex9.Tag = "9";
            this.btnex9.Text = "9";
            this.btnex9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex9.UseVisualStyleBackColor = true;
            // 
            // btnex1
            // 
            this.btnex1.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnex1.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnex1.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnex1.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnex1.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnex1.ButtonText = "1";
            this.btnex1.buttonValue = null;
            this.btnex1.CornerRadius = 8;
            this.btnex1.ForeColor = System.Drawing.Color.Black;
            this.btnex1.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnex1.Grp = 2;
            this.btnex1.Location = new System.Drawing.Point(9, 291);
            this.btnex1.Name = "btnex1";
            this.btnex1.Size = new System.Drawing.Size(80, 79);
            this.btnex1.TabIndex = 101;
            this.btnex1.TabStop = false;
            this.btnex1.Tag = "1";
            this.btnex1.Text = "1";
            this.btnex1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex1.UseVisualStyleBackColor = true;
            // 
            // btnex2
            // 
            this.btnex2.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnex2.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnex2.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnex2.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnex2.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnex2.ButtonText = "2";
            this.btnex2.buttonValue = null;
            this.btnex2.CornerRadius = 8;
            this.btnex2.ForeColor = System.Drawing.Color.Black;
            this.btnex2.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnex2.Grp = 2;
            this.btnex2.Location = new System.Drawing.Point(95, 291);
            this.btnex2.Name = "btnex2";
            this.btnex2.Size = new System.Drawing.Size(80, 79);
            this.btnex2.TabIndex = 102;
            this.btnex2.TabStop = false;
            this.btnex2.Tag = "2";
            this.btnex2.Text = "2";
            this.btnex2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex2.UseVisualStyleBackColor = true;
            // 
            // btnex0
            // 
            this.btnex0.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnex0.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnex0.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnex0.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnex0.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnex0.ButtonText = "0";
            this.btnex0.buttonValue = null;
            this.btnex0.CornerRadius = 8;
            this.btnex0.ForeColor = System.Drawing.Color.Black;
            this.btnex0.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnex0.Grp = 2;
            this.btnex0.Location = new System.Drawing.Point(9, 376);
            this.btnex0.Name = "btnex0";
            this.btnex0.Size = new System.Drawing.Size(80, 79);
            this.btnex0.TabIndex = 104;
            this.btnex0.TabStop = false;
            this.btnex0.Tag = "0";
            this.btnex0.Text = "0";
            this.btnex0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnex0.UseVisualStyleBackColor = true;
            // 
            // btnexdel
            // 
            this.btnexdel.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnexdel.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnexdel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnexdel.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnexdel.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnexdel.ButtonText = "←";
            this.btnexdel.buttonValue = null;
            this.btnexdel.CornerRadius = 8;
            this.btnexdel.ForeColor = System.Drawing.Color.Black;
            this.btnexdel.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnexdel.Grp = 2;
            this.btnexdel.Location = new System.Drawing.Point(266, 121);
            this.btnexdel.Name = "btnexdel";
            this.btnexdel.Size = new System.Drawing.Size(80, 79);
            this.btnexdel.TabIndex = 105;
            this.btnexdel.TabStop = false;
            this.btnexdel.Tag = "del";
            this.btnexdel.Text = "←";
            this.btnexdel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnexdel.UseVisualStyleBackColor = true;
            // 
            // trmFocus
            // 
            this.trmFocus.Enabled = true;
            this.trmFocus.Interval = 1000;
            this.trmFocus.Tick += new System.EventHandler(this.trmFocus_Tick);
            // 
            // FrmDeskNumber
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(355, 473);
            this.Controls.Add(this.txtNumber);
            this.Controls.Add(this.btnexEse);
            this.Controls.Add(this.btnexOk);
            this.Controls.Add(this.btnexClear);
            this.Controls.Add(this.btnex00);
            this.Controls.Add(this.btnexdel);
            this.Controls.Add(this.btnex0);
            this.Controls.Add(this.btnex7);
            this.Controls.Add(this.btnex2);
            this.Controls.Add(this.buttonEx15);
            this.Controls.Add(this.btnex1);
            this.Controls.Add(this.btnex8);
            this.Controls.Add(this.btnex9);
            this.Controls.Add(this.btnex3);
            this.Controls.Add(this.btnex5);
            this.Controls.Add(this.btnex4);
            this.Controls.Add(this.btnex6);
            this.Name = "FrmDeskNumber";
            this.Tag = "D4";
            this.Text = "修改人数";
            this.Load += new System.EventHandler(this.FrmDealNow_Load);
            this.Controls.SetChildIndex(this.btnex6, 0);
            this.Controls.SetChildIndex(this.btnex4, 0);
            this.Controls.SetChildIndex(this.btnex5, 0);
            this.Controls.SetChildIndex(this.btnex3, 0);
            this.Controls.SetChildIndex(this.btnex9, 0);
            this.Controls.SetChildIndex(this.btnex8, 0);
            this.Controls.SetChildIndex(this.btnex1, 0);
            this.Controls.SetChildIndex(this.buttonEx15, 0);
            this.Controls.SetChildIndex(this.btnex2, 0);
            this.Controls.SetChildIndex(this.btnex7, 0);
            this.Controls.SetChildIndex(this.btnex0, 0);
            this.Controls.SetChildIndex(this.btnexdel, 0);
            this.Controls.SetChildIndex(this.btnex00, 0);
            this.Controls.SetChildIndex(this.btnexClear, 0);
            this.Controls.SetChildIndex(this.btnexOk, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.btnexEse, 0);
            this.Controls.SetChildIndex(this.txtNumber, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnexEse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexClear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnex0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexdel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private MILELOR.Food.ControlEx.ButtonEx btnexEse;
        private MILELOR.Food.ControlEx.ButtonEx btnexOk;
        private MILELOR.Food.ControlEx.ButtonEx btnex00;
        private MILELOR.Food.ControlEx.ButtonEx btnexClear;
        private MILELOR.Food.ControlEx.ButtonEx btnex7;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx15;
        private MILELOR.Food.ControlEx.ButtonEx btnex8;
        private MILELOR.Food.ControlEx.ButtonEx btnex3;
        private MILELOR.Food.ControlEx.ButtonEx btnex4;
        private MILELOR.Food.ControlEx.ButtonEx btnex6;
        private MILELOR.Food.ControlEx.ButtonEx btnex5;
        private MILELOR.Food.ControlEx.ButtonEx btnex9;
        private MILELOR.Food.ControlEx.ButtonEx btnex1;
        private MILELOR.Food.ControlEx.ButtonEx btnex2;
        private MILELOR.Food.ControlEx.ButtonEx btnex0;
        private MILELOR.Food.ControlEx.ButtonEx btnexdel;
        private MILELOR.Food.ControlEx.TextBoxEx txtNumber;
        private System.Windows.Forms.Timer trmFocus;
    }
}
