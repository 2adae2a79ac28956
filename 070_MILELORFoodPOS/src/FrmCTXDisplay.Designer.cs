namespace MILELOR.Food.POS
{
    partial class FrmCTXDisplay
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
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx6 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.picAdvertisement = new System.Windows.Forms.PictureBox();
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx11 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblPayment_money = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelBottom = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblSheet_no = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblPayAmt = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblQty = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx9 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblVip_balance = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx14 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblVip_no = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx13 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblVip_integral = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblVip_name = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx7 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lbldr_num = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx5 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblDr_no = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblZFB = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblWX = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.picZFBQRCode = new MILELOR.Food.ControlEx.PictureBoxEx(this.components);
            this.picWXQRCode = new MILELOR.Food.ControlEx.PictureBoxEx(this.components);
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx5 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlSaleDetail = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelTop = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.btnSalePage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx3.SuspendLayout();
            this.panelEx6.SuspendLayout();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAdvertisement)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picZFBQRCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWXQRCode)).BeginInit();
            this.panelEx4.SuspendLayout();
            this.panelEx5.SuspendLayout();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSalePage)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx3
            // 
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.panelEx6);
            this.panelEx3.Controls.Add(this.panelEx4);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Location = new System.Drawing.Point(0, 0);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(1024, 768);
            this.panelEx3.TabIndex = 31;
            // 
            // panelEx6
            // 
            this.panelEx6.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx6.BorderType = System.Windows.Forms.DockStyle.Left;
            this.panelEx6.Controls.Add(this.panelEx2);
            this.panelEx6.Controls.Add(this.panelEx1);
            this.panelEx6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx6.Location = new System.Drawing.Point(359, 0);
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Size = new System.Drawing.Size(665, 768);
            this.panelEx6.TabIndex = 2;
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.picAdvertisement);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Location = new System.Drawing.Point(0, 0);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(665, 518);
            this.panelEx2.TabIndex = 30;
            // 
            // picAdvertisement
            // 
            this.picAdvertisement.BackColor = System.Drawing.SystemColors.Control;
            this.picAdvertisement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picAdvertisement.ImageLocation = "";
            this.picAdvertisement.Location = new System.Drawing.Point(0, 0);
            this.picAdvertisement.Name = "picAdvertisement";
            this.picAdvertisement.Size = new System.Drawing.Size(665, 518);
            this.picAdvertisement.TabIndex = 2;
            this.picAdvertisement.TabStop = false;
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.FromArgb(252, 228, 216);
            this.panelEx1.BorderColor = System.Drawing.Color.Black;
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.labelEx11);
            this.panelEx1.Controls.Add(this.lblPayment_money);
            this.panelEx1.Controls.Add(this.panelBottom);
            this.panelEx1.Controls.Add(this.labelEx14);
            this.panelEx1.Controls.Add(this.lblVip_no);
            this.panelEx1.Controls.Add(this.labelEx13);
            this.panelEx1.Controls.Add(this.lblVip_integral);
            this.panelEx1.Controls.Add(this.lblVip_name);
            this.panelEx1.Controls.Add(this.labelEx7);
            this.panelEx1.Controls.Add(this.lbldr_num);
            this.panelEx1.Controls.Add(this.labelEx5);
            this.panelEx1.Controls.Add(this.lblDr_no);
            this.panelEx1.Controls.Add(this.labelEx3);
            this.panelEx1.Controls.Add(this.lblZFB);
            this.panelEx1.Controls.Add(this.lblWX);
            this.panelEx1.Controls.Add(this.picZFBQRCode);
            this.panelEx1.Controls.Add(this.picWXQRCode);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx1.Location = new System.Drawing.Point(0, 518);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(665, 250);
            this.panelEx1.TabIndex = 29;
            // 
            // labelEx11
            // 
            this.labelEx11.AutoSize = true;
            this.labelEx11.BackColor = System.Drawing.Color.Transparent;
            this.labelEx11.BorderColor = System.Drawing.Color.White;
            this.labelEx11.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx11.ForeColor = System.Drawing.Color.Black;
            this.labelEx11.Location = new System.Drawing.Point(21, 161);
            this.labelEx11.Name = "labelEx11";
            this.labelEx11.Size = new System.Drawing.Size(90, 21);
            this.labelEx11.TabIndex = 89;
            this.labelEx11.Text = "会员积分：";
            // 
            // lblPayment_money
            // 
            this.lblPayment_money.AutoSize = true;
            this.lblPayment_money.BackColor = System.Drawing.Color.Transparent;
            this.lblPayment_money.BorderColor = System.Drawing.Color.Red;
            this.lblPayment_money.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblPayment_money.ForeColor = System.Drawing.Color.Red;
            this.lblPayment_money.Location = new System.Drawing.Point(117, 200);
            this.lblPayment_money.Name = "lblPayment_money";
            this.lblPayment_money.Size = new System.Drawing.Size(37, 21);
            this.lblPayment_money.TabIndex = 88;
            this.lblPayment_money.Text = "305";
            this.lblPayment_money.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.FromArgb(252, 228, 216);
            this.panelBottom.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelBottom.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelBottom.Controls.Add(this.labelEx1);
            this.panelBottom.Controls.Add(this.lblSheet_no);
            this.panelBottom.Controls.Add(this.lblPayAmt);
            this.panelBottom.Controls.Add(this.lblQty);
            this.panelBottom.Controls.Add(this.labelEx9);
            this.panelBottom.Controls.Add(this.lblVip_balance);
            this.panelBottom.Location = new System.Drawing.Point(430, 33);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(107, 112);
            this.panelBottom.TabIndex = 1;
            this.panelBottom.Visible = false;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.ForeColor = System.Drawing.Color.Black;
            this.labelEx1.Location = new System.Drawing.Point(12, 81);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(90, 21);
            this.labelEx1.TabIndex = 74;
            this.labelEx1.Text = "桌台单号：";
            // 
            // lblSheet_no
            // 
            this.lblSheet_no.AutoSize = true;
            this.lblSheet_no.BackColor = System.Drawing.Color.Transparent;
            this.lblSheet_no.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblSheet_no.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblSheet_no.ForeColor = System.Drawing.Color.Black;
            this.lblSheet_no.Location = new System.Drawing.Point(99, 81);
            this.lblSheet_no.Name = "lblSheet_no";
            this.lblSheet_no.Size = new System.Drawing.Size(127, 21);
            this.lblSheet_no.TabIndex = 75;
            this.lblSheet_no.Text = "1111111111111";
            // 
            // lblPayAmt
            // 
            this.lblPayAmt.BackColor = System.Drawing.Color.Transparent;
            this.lblPayAmt.BorderColor = System.Drawing.Color.FromArgb(151, 151, 151);
            this.lblPayAmt.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblPayAmt.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayAmt.ForeColor = System.Drawing.Color.FromArgb(249, 14, 47);
            this.lblPayAmt.Location = new System.Drawing.Point(53, 3);
            this.lblPayAmt.Name = "lblPayAmt";
            this.lblPayAmt.Size = new System.Drawing.Size(136, 39);
            this.lblPayAmt.TabIndex = 12;
            this.lblPayAmt.Text = "0.00";
            this.lblPayAmt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblQty
            // 
            this.lblQty.BackColor = System.Drawing.Color.Transparent;
            this.lblQty.BorderColor = System.Drawing.Color.FromArgb(151, 151, 151);
            this.lblQty.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblQty.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblQty.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblQty.Location = new System.Drawing.Point(3, 2);
            this.lblQty.Name = "lblQty";
            this.lblQty.Size = new System.Drawing.Size(44, 40);
            this.lblQty.TabIndex = 13;
            this.lblQty.Text = "0";
            this.lblQty.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelEx9
            // 
            this.labelEx9.AutoSize = true;
            this.labelEx9.BackColor = System.Drawing.Color.Transparent;
            this.labelEx9.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx9.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx9.ForeColor = System.Drawing.Color.Black;
            this.labelEx9.Location = new System.Drawing.Point(12, 42);
            this.labelEx9.Name = "labelEx9";
            this.labelEx9.Size = new System.Drawing.Size(90, 21);
            this.labelEx9.TabIndex = 82;
            this.labelEx9.Text = "会员余额：";
            // 
            // lblVip_balance
            // 
            this.lblVip_balance.AutoSize = true;
            this.lblVip_balance.BackColor = System.Drawing.Color.Transparent;
            this.lblVip_balance.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblVip_balance.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVip_balance.ForeColor = System.Drawing.Color.Black;
            this.lblVip_balance.Location = new System.Drawing.Point(108, 42);
            this.lblVip_balance.Name = "lblVip_balance";
            this.lblVip_balance.Size = new System.Drawing.Size(46, 21);
            this.lblVip_balance.TabIndex = 83;
            this.lblVip_balance.Text = "1000";
            // 
            // labelEx14
            // 
            this.labelEx14.AutoSize = true;
            this.labelEx14.BackColor = System.Drawing.Color.Transparent;
            this.labelEx14.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx14.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx14.ForeColor = System.Drawing.Color.Black;
            this.labelEx14.Location = new System.Drawing.Point(21, 200);
            this.labelEx14.Name = "labelEx14";
            this.labelEx14.Size = new System.Drawing.Size(90, 21);
            this.labelEx14.TabIndex = 87;
            this.labelEx14.Text = "支付金额：";
            // 
            // lblVip_no
            // 
            this.lblVip_no.AutoSize = true;
            this.lblVip_no.BackColor = System.Drawing.Color.Transparent;
            this.lblVip_no.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblVip_no.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVip_no.ForeColor = System.Drawing.Color.Black;
            this.lblVip_no.Location = new System.Drawing.Point(108, 89);
            this.lblVip_no.Name = "lblVip_no";
            this.lblVip_no.Size = new System.Drawing.Size(46, 21);
            this.lblVip_no.TabIndex = 86;
            this.lblVip_no.Text = "1001";
            // 
            // labelEx13
            // 
            this.labelEx13.AutoSize = true;
            this.labelEx13.BackColor = System.Drawing.Color.Transparent;
            this.labelEx13.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx13.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx13.ForeColor = System.Drawing.Color.Black;
            this.labelEx13.Location = new System.Drawing.Point(21, 89);
            this.labelEx13.Name = "labelEx13";
            this.labelEx13.Size = new System.Drawing.Size(90, 21);
            this.labelEx13.TabIndex = 85;
            this.labelEx13.Text = "会员卡号：";
            // 
            // lblVip_integral
            // 
            this.lblVip_integral.AutoSize = true;
            this.lblVip_integral.BackColor = System.Drawing.Color.Transparent;
            this.lblVip_integral.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblVip_integral.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVip_integral.ForeColor = System.Drawing.Color.Black;
            this.lblVip_integral.Location = new System.Drawing.Point(117, 161);
            this.lblVip_integral.Name = "lblVip_integral";
            this.lblVip_integral.Size = new System.Drawing.Size(37, 21);
            this.lblVip_integral.TabIndex = 84;
            this.lblVip_integral.Text = "900";
            this.lblVip_integral.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblVip_name
            // 
            this.lblVip_name.AutoSize = true;
            this.lblVip_name.BackColor = System.Drawing.Color.Transparent;
            this.lblVip_name.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblVip_name.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVip_name.ForeColor = System.Drawing.Color.Black;
            this.lblVip_name.Location = new System.Drawing.Point(117, 124);
            this.lblVip_name.Name = "lblVip_name";
            this.lblVip_name.Size = new System.Drawing.Size(42, 21);
            this.lblVip_name.TabIndex = 81;
            this.lblVip_name.Text = "张三";
            // 
            // labelEx7
            // 
            this.labelEx7.AutoSize = true;
            this.labelEx7.BackColor = System.Drawing.Color.Transparent;
            this.labelEx7.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx7.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx7.ForeColor = System.Drawing.Color.Black;
            this.labelEx7.Location = new System.Drawing.Point(21, 124);
            this.labelEx7.Name = "labelEx7";
            this.labelEx7.Size = new System.Drawing.Size(90, 21);
            this.labelEx7.TabIndex = 80;
            this.labelEx7.Text = "会员名称：";
            // 
            // lbldr_num
            // 
            this.lbldr_num.AutoSize = true;
            this.lbldr_num.BackColor = System.Drawing.Color.Transparent;
            this.lbldr_num.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lbldr_num.BorderType = System.Windows.Forms.DockStyle.None;
            this.lbldr_num.ForeColor = System.Drawing.Color.Black;
            this.lbldr_num.Location = new System.Drawing.Point(108, 55);
            this.lbldr_num.Name = "lbldr_num";
            this.lbldr_num.Size = new System.Drawing.Size(19, 21);
            this.lbldr_num.TabIndex = 79;
            this.lbldr_num.Text = "3";
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx5.ForeColor = System.Drawing.Color.Black;
            this.labelEx5.Location = new System.Drawing.Point(21, 54);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(90, 21);
            this.labelEx5.TabIndex = 78;
            this.labelEx5.Text = "桌台人数：";
            // 
            // lblDr_no
            // 
            this.lblDr_no.AutoSize = true;
            this.lblDr_no.BackColor = System.Drawing.Color.Transparent;
            this.lblDr_no.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblDr_no.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblDr_no.ForeColor = System.Drawing.Color.Black;
            this.lblDr_no.Location = new System.Drawing.Point(108, 18);
            this.lblDr_no.Name = "lblDr_no";
            this.lblDr_no.Size = new System.Drawing.Size(74, 21);
            this.lblDr_no.TabIndex = 77;
            this.lblDr_no.Text = "天下第一";
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.ForeColor = System.Drawing.Color.Black;
            this.labelEx3.Location = new System.Drawing.Point(21, 18);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(90, 21);
            this.labelEx3.TabIndex = 76;
            this.labelEx3.Text = "开台桌号：";
            // 
            // lblZFB
            // 
            this.lblZFB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblZFB.BackColor = System.Drawing.Color.Transparent;
            this.lblZFB.BorderColor = System.Drawing.Color.Red;
            this.lblZFB.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblZFB.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lblZFB.Image = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.zfb;
            this.lblZFB.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblZFB.Location = new System.Drawing.Point(472, 203);
            this.lblZFB.Name = "lblZFB";
            this.lblZFB.Size = new System.Drawing.Size(180, 41);
            this.lblZFB.TabIndex = 73;
            this.lblZFB.Text = "支付宝支付二维码";
            this.lblZFB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblZFB.Visible = false;
            // 
            // lblWX
            // 
            this.lblWX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWX.BackColor = System.Drawing.Color.Transparent;
            this.lblWX.BorderColor = System.Drawing.Color.Red;
            this.lblWX.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblWX.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.lblWX.Image = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.WX;
            this.lblWX.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblWX.Location = new System.Drawing.Point(196, 209);
            this.lblWX.Name = "lblWX";
            this.lblWX.Size = new System.Drawing.Size(184, 41);
            this.lblWX.TabIndex = 72;
            this.lblWX.Text = "微信支付二维码";
            this.lblWX.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblWX.Visible = false;
            // 
            // picZFBQRCode
            // 
            this.picZFBQRCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picZFBQRCode.BackColor = System.Drawing.Color.FromArgb(252, 228, 216);
            this.picZFBQRCode.Location = new System.Drawing.Point(474, 0);
            this.picZFBQRCode.Name = "picZFBQRCode";
            this.picZFBQRCode.Size = new System.Drawing.Size(180, 200);
            this.picZFBQRCode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picZFBQRCode.TabIndex = 71;
            this.picZFBQRCode.TabStop = false;
            // 
            // picWXQRCode
            // 
            this.picWXQRCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picWXQRCode.BackColor = System.Drawing.Color.FromArgb(252, 228, 216);
            this.picWXQRCode.Location = new System.Drawing.Point(200, 1);
            this.picWXQRCode.Name = "picWXQRCode";
            this.picWXQRCode.Size = new System.Drawing.Size(180, 200);
            this.picWXQRCode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picWXQRCode.TabIndex = 70;
            this.picWXQRCode.TabStop = false;
            // 
            // panelEx4
            // 
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.Right;
            this.panelEx4.Controls.Add(this.panelEx5);
            this.panelEx4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelEx4.Location = new System.Drawing.Point(0, 0);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(359, 768);
            this.panelEx4.TabIndex = 0;
            // 
            // panelEx5
            // 
            this.panelEx5.BackColor = System.Drawing.Color.White;
            this.panelEx5.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx5.Controls.Add(this.pnlSaleDetail);
            this.panelEx5.Controls.Add(this.panelTop);
            this.panelEx5.Controls.Add(this.btnSalePage);
            this.panelEx5.Location = new System.Drawing.Point(3, 3);
            this.panelEx5.Margin = new System.Windows.Forms.Padding(3, 3, 5, 3);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(356, 760);
            this.panelEx5.TabIndex = 12;
            // 
            // pnlSaleDetail
            // 
            this.pnlSaleDetail.BackColor = System.Drawing.SystemColors.Control;
            this.pnlSaleDetail.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlSaleDetail.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlSaleDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSaleDetail.Location = new System.Drawing.Point(0, 36);
            this.pnlSaleDetail.Name = "pnlSaleDetail";
            this.pnlSaleDetail.Size = new System.Drawing.Size(356, 684);
            this.pnlSaleDetail.TabIndex = 0;
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.SystemColors.Control;
            this.panelTop.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelTop.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelTop.Controls.Add(this.label1);
            this.panelTop.Controls.Add(this.label16);
            this.panelTop.Controls.Add(this.label14);
            this.panelTop.Controls.Add(this.label13);
            this.panelTop.Controls.Add(this.label11);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(356, 36);
            this.panelTop.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(287, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 36);
            this.label1.TabIndex = 13;
            this.label1.Text = "小计";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.label16.Dock = System.Windows.Forms.DockStyle.Left;
            this.label16.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label16.ForeColor = System.Drawing.Color.White;
            this.label16.Location = new System.Drawing.Point(219, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(68, 36);
            this.label16.TabIndex = 12;
            this.label16.Text = "单价";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.label14.Dock = System.Windows.Forms.DockStyle.Left;
            this.label14.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(168, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(51, 36);
            this.label14.TabIndex = 11;
            this.label14.Text = "数量";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.label13.Dock = System.Windows.Forms.DockStyle.Left;
            this.label13.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(38, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(130, 36);
            this.label13.TabIndex = 10;
            this.label13.Text = "菜品";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.label11.Dock = System.Windows.Forms.DockStyle.Left;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(0, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(38, 36);
            this.label11.TabIndex = 9;
            this.label11.Text = "序";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnSalePage
            // 
            this.btnSalePage.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnSalePage.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnSalePage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Style7;
            this.btnSalePage.ButtonGotColor = System.Drawing.Color.FromArgb(222, 225, 231);
            this.btnSalePage.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnSalePage.ButtonText = "页数： 1/1";
            this.btnSalePage.buttonValue = null;
            this.btnSalePage.CornerRadius = 8;
            this.btnSalePage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnSalePage.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSalePage.ForeColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnSalePage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSalePage.Grp = 2;
            this.btnSalePage.Location = new System.Drawing.Point(0, 720);
            this.btnSalePage.Name = "btnSalePage";
            this.btnSalePage.Size = new System.Drawing.Size(356, 40);
            this.btnSalePage.TabIndex = 7;
            this.btnSalePage.TabStop = false;
            this.btnSalePage.Text = "赠送";
            this.btnSalePage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSalePage.UseVisualStyleBackColor = false;
            // 
            // FrmCTXDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.panelEx3);
            this.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCTXDisplay";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Form1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDisplay_FormClosing);
            this.Load += new System.EventHandler(this.FrmDisplay_Load);
            this.panelEx3.ResumeLayout(false);
            this.panelEx6.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picAdvertisement)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picZFBQRCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWXQRCode)).EndInit();
            this.panelEx4.ResumeLayout(false);
            this.panelEx5.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSalePage)).EndInit();
            this.ResumeLayout(false);

        }

        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private System.Windows.Forms.PictureBox picAdvertisement;
        private MILELOR.Food.ControlEx.LabelEx labelEx11;
        private MILELOR.Food.ControlEx.LabelEx lblPayment_money;
        private MILELOR.Food.ControlEx.LabelEx labelEx14;
        private MILELOR.Food.ControlEx.LabelEx lblVip_no;
        private MILELOR.Food.ControlEx.LabelEx labelEx13;
        private MILELOR.Food.ControlEx.LabelEx lblVip_integral;
        private MILELOR.Food.ControlEx.LabelEx lblVip_balance;
        private MILELOR.Food.ControlEx.LabelEx labelEx9;
        private MILELOR.Food.ControlEx.LabelEx lblVip_name;
        private MILELOR.Food.ControlEx.LabelEx labelEx7;
        private MILELOR.Food.ControlEx.LabelEx lbldr_num;
        private MILELOR.Food.ControlEx.LabelEx labelEx5;
        private MILELOR.Food.ControlEx.LabelEx lblDr_no;
        private MILELOR.Food.ControlEx.LabelEx labelEx3;
        private MILELOR.Food.ControlEx.LabelEx lblSheet_no;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.LabelEx lblZFB;
        private MILELOR.Food.ControlEx.LabelEx lblWX;
        private MILELOR.Food.ControlEx.PictureBoxEx picZFBQRCode;
        private MILELOR.Food.ControlEx.PictureBoxEx picWXQRCode;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private MILELOR.Food.ControlEx.PanelEx panelEx6;
        private MILELOR.Food.ControlEx.PanelEx panelEx4;
        private MILELOR.Food.ControlEx.PanelEx panelEx5;
        private MILELOR.Food.ControlEx.PanelEx pnlSaleDetail;
        private MILELOR.Food.ControlEx.PanelEx panelTop;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label11;
        private MILELOR.Food.ControlEx.PanelEx panelBottom;
        private MILELOR.Food.ControlEx.LabelEx lblPayAmt;
        private MILELOR.Food.ControlEx.LabelEx lblQty;
        private MILELOR.Food.ControlEx.ButtonEx btnSalePage;
        private System.Windows.Forms.Label label1;
    }
}
