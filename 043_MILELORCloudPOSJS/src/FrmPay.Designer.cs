namespace MILELOR.Cloud.POS.JS
{
    partial class FrmPay
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnvipDebt = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnToken = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnVPay = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnBank = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntVipPay = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnWeiXin = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnZhifb = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnClose = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnOk = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.pnlPayDetail = new System.Windows.Forms.Panel();
            this.labelEx1 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnZhiDingVipPay = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnvipDebt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnToken)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVPay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBank)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntVipPay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnWeiXin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnZhifb)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnZhiDingVipPay)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnvipDebt);
            this.panel1.Controls.Add(this.btnToken);
            this.panel1.Controls.Add(this.btnVPay);
            this.panel1.Controls.Add(this.btnBank);
            this.panel1.Controls.Add(this.btnZhiDingVipPay);
            this.panel1.Controls.Add(this.bntVipPay);
            this.panel1.Controls.Add(this.btnWeiXin);
            this.panel1.Controls.Add(this.btnZhifb);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 31);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(774, 106);
            this.panel1.TabIndex = 28;
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Gray;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnCancel.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnCancel.ButtonText = "取  消";
            this.btnCancel.CornerRadius = 0;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnCancel.EnterColor = System.Drawing.Color.Green;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Grp = 2;
            this.btnCancel.HotKey = "";
            this.btnCancel.IsPay = "0";
            this.btnCancel.Location = new System.Drawing.Point(686, 0);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 106);
            this.btnCancel.TabIndex = 31;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnvipDebt
            // 
            this.btnvipDebt.BorderColor = System.Drawing.Color.Transparent;
            this.btnvipDebt.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnvipDebt.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Blue;
            this.btnvipDebt.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnvipDebt.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnvipDebt.ButtonText = "欠款";
            this.btnvipDebt.CornerRadius = 0;
            this.btnvipDebt.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnvipDebt.EnterColor = System.Drawing.Color.Green;
            this.btnvipDebt.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnvipDebt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnvipDebt.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnvipDebt.Grp = 2;
            this.btnvipDebt.HotKey = "";
            this.btnvipDebt.IsPay = "0";
            this.btnvipDebt.Location = new System.Drawing.Point(602, 0);
            this.btnvipDebt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnvipDebt.Name = "btnvipDebt";
            this.btnvipDebt.Size = new System.Drawing.Size(84, 106);
            this.btnvipDebt.TabIndex = 35;
            this.btnvipDebt.TabStop = false;
            this.btnvipDebt.Tag = "7";
            this.btnvipDebt.Text = "取消";
            this.btnvipDebt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnvipDebt.Visible = false;
            this.btnvipDebt.Click += new System.EventHandler(this.btnPayType_Click);
            // 
            // btnToken
            // 
            this.btnToken.BorderColor = System.Drawing.Color.Transparent;
            this.btnToken.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnToken.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Orange;
            this.btnToken.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnToken.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnToken.ButtonText = "礼券";
            this.btnToken.CornerRadius = 0;
            this.btnToken.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnToken.EnterColor = System.Drawing.Color.Green;
            this.btnToken.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnToken.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnToken.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnToken.Grp = 2;
            this.btnToken.HotKey = "";
            this.btnToken.IsPay = "0";
            this.btnToken.Location = new System.Drawing.Point(515, 0);
            this.btnToken.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnToken.Name = "btnToken";
            this.btnToken.Size = new System.Drawing.Size(87, 106);
            this.btnToken.TabIndex = 34;
            this.btnToken.TabStop = false;
            this.btnToken.Tag = "6";
            this.btnToken.Text = "取消";
            this.btnToken.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnToken.Click += new System.EventHandler(this.btnPayType_Click);
            // 
            // btnVPay
            // 
            this.btnVPay.BorderColor = System.Drawing.Color.Transparent;
            this.btnVPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnVPay.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Blue;
            this.btnVPay.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnVPay.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnVPay.ButtonText = "威支付";
            this.btnVPay.CornerRadius = 0;
            this.btnVPay.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnVPay.EnterColor = System.Drawing.Color.Green;
            this.btnVPay.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnVPay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnVPay.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnVPay.Grp = 2;
            this.btnVPay.HotKey = "";
            this.btnVPay.IsPay = "0";
            this.btnVPay.Location = new System.Drawing.Point(437, 0);
            this.btnVPay.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnVPay.Name = "btnVPay";
            this.btnVPay.Size = new System.Drawing.Size(78, 106);
            this.btnVPay.TabIndex = 33;
            this.btnVPay.TabStop = false;
            this.btnVPay.Tag = "5";
            this.btnVPay.Text = "取消";
            this.btnVPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnVPay.Click += new System.EventHandler(this.btnPayType_Click);
            // 
            // btnBank
            // 
            this.btnBank.BorderColor = System.Drawing.Color.Transparent;
            this.btnBank.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBank.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Orange;
            this.btnBank.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnBank.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnBank.ButtonText = "银行卡";
            this.btnBank.CornerRadius = 0;
            this.btnBank.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnBank.EnterColor = System.Drawing.Color.Green;
            this.btnBank.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnBank.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnBank.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBank.Grp = 2;
            this.btnBank.HotKey = "";
            this.btnBank.IsPay = "0";
            this.btnBank.Location = new System.Drawing.Point(359, 0);
            this.btnBank.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnBank.Name = "btnBank";
            this.btnBank.Size = new System.Drawing.Size(78, 106);
            this.btnBank.TabIndex = 30;
            this.btnBank.TabStop = false;
            this.btnBank.Tag = "4";
            this.btnBank.Text = "支付宝";
            this.btnBank.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBank.Click += new System.EventHandler(this.btnPayType_Click);
            // 
            // bntVipPay
            // 
            this.bntVipPay.BorderColor = System.Drawing.Color.Transparent;
            this.bntVipPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntVipPay.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Blue;
            this.bntVipPay.ButtonGotColor = System.Drawing.Color.Empty;
            this.bntVipPay.ButtonLostColor = System.Drawing.Color.Empty;
            this.bntVipPay.ButtonText = "会员支付";
            this.bntVipPay.CornerRadius = 0;
            this.bntVipPay.Dock = System.Windows.Forms.DockStyle.Left;
            this.bntVipPay.EnterColor = System.Drawing.Color.Green;
            this.bntVipPay.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.bntVipPay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bntVipPay.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntVipPay.Grp = 2;
            this.bntVipPay.HotKey = "";
            this.bntVipPay.IsPay = "0";
            this.bntVipPay.Location = new System.Drawing.Point(175, 0);
            this.bntVipPay.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.bntVipPay.Name = "bntVipPay";
            this.bntVipPay.Size = new System.Drawing.Size(92, 106);
            this.bntVipPay.TabIndex = 29;
            this.bntVipPay.TabStop = false;
            this.bntVipPay.Tag = "3";
            this.bntVipPay.Text = "取消";
            this.bntVipPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntVipPay.Click += new System.EventHandler(this.btnPayType_Click);
            // 
            // btnWeiXin
            // 
            this.btnWeiXin.BorderColor = System.Drawing.Color.Transparent;
            this.btnWeiXin.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnWeiXin.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Orange;
            this.btnWeiXin.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnWeiXin.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnWeiXin.ButtonText = "微信支付";
            this.btnWeiXin.CornerRadius = 0;
            this.btnWeiXin.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnWeiXin.EnterColor = System.Drawing.Color.Green;
            this.btnWeiXin.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnWeiXin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnWeiXin.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnWeiXin.Grp = 2;
            this.btnWeiXin.HotKey = "";
            this.btnWeiXin.IsPay = "0";
            this.btnWeiXin.Location = new System.Drawing.Point(83, 0);
            this.btnWeiXin.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnWeiXin.Name = "btnWeiXin";
            this.btnWeiXin.Size = new System.Drawing.Size(92, 106);
            this.btnWeiXin.TabIndex = 28;
            this.btnWeiXin.TabStop = false;
            this.btnWeiXin.Tag = "2";
            this.btnWeiXin.Text = "银行卡";
            this.btnWeiXin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnWeiXin.Click += new System.EventHandler(this.btnPayType_Click);
            // 
            // btnZhifb
            // 
            this.btnZhifb.BorderColor = System.Drawing.Color.Transparent;
            this.btnZhifb.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnZhifb.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Blue;
            this.btnZhifb.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnZhifb.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnZhifb.ButtonText = "支付宝";
            this.btnZhifb.CornerRadius = 0;
            this.btnZhifb.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnZhifb.EnterColor = System.Drawing.Color.Green;
            this.btnZhifb.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnZhifb.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnZhifb.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnZhifb.Grp = 2;
            this.btnZhifb.HotKey = "";
            this.btnZhifb.IsPay = "0";
            this.btnZhifb.Location = new System.Drawing.Point(0, 0);
            this.btnZhifb.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnZhifb.Name = "btnZhifb";
            this.btnZhifb.Size = new System.Drawing.Size(83, 106);
            this.btnZhifb.TabIndex = 27;
            this.btnZhifb.TabStop = false;
            this.btnZhifb.Tag = "1";
            this.btnZhifb.Text = "支付宝";
            this.btnZhifb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnZhifb.Click += new System.EventHandler(this.btnPayType_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.btnClose);
            this.panel2.Controls.Add(this.btnOk);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 486);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(774, 53);
            this.panel2.TabIndex = 29;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(120)))), ((int)(((byte)(30)))));
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Orange;
            this.btnClose.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnClose.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnClose.ButtonText = "取消";
            this.btnClose.CornerRadius = 8;
            this.btnClose.EnterColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(120)))), ((int)(((byte)(30)))));
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClose.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.Grp = 2;
            this.btnClose.HotKey = "";
            this.btnClose.IsPay = "0";
            this.btnClose.Location = new System.Drawing.Point(672, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 50);
            this.btnClose.TabIndex = 2;
            this.btnClose.TabStop = false;
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.btnOk.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOk.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Red;
            this.btnOk.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.btnOk.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.btnOk.ButtonText = "确定";
            this.btnOk.CornerRadius = 8;
            this.btnOk.EnterColor = System.Drawing.Color.Green;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnOk.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.Grp = 2;
            this.btnOk.HotKey = "";
            this.btnOk.IsPay = "0";
            this.btnOk.Location = new System.Drawing.Point(562, 0);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 50);
            this.btnOk.TabIndex = 1;
            this.btnOk.TabStop = false;
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.Visible = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // pnlPayDetail
            // 
            this.pnlPayDetail.BackColor = System.Drawing.Color.Transparent;
            this.pnlPayDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPayDetail.Location = new System.Drawing.Point(0, 197);
            this.pnlPayDetail.Name = "pnlPayDetail";
            this.pnlPayDetail.Size = new System.Drawing.Size(774, 289);
            this.pnlPayDetail.TabIndex = 30;
            // 
            // labelEx1
            // 
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx1.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.BorderWidth = 1;
            this.labelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.ForeColor = System.Drawing.Color.White;
            this.labelEx1.FunckeyHeight = 15;
            this.labelEx1.FuncKeyText = "";
            this.labelEx1.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx1.Location = new System.Drawing.Point(0, 137);
            this.labelEx1.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(774, 60);
            this.labelEx1.TabIndex = 32;
            this.labelEx1.Text = "\r\n其他支付方式:";
            // 
            // btnZhiDingVipPay
            // 
            this.btnZhiDingVipPay.BorderColor = System.Drawing.Color.Transparent;
            this.btnZhiDingVipPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnZhiDingVipPay.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Blue;
            this.btnZhiDingVipPay.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnZhiDingVipPay.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnZhiDingVipPay.ButtonText = "智鼎会员支付";
            this.btnZhiDingVipPay.CornerRadius = 0;
            this.btnZhiDingVipPay.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnZhiDingVipPay.EnterColor = System.Drawing.Color.Green;
            this.btnZhiDingVipPay.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.btnZhiDingVipPay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnZhiDingVipPay.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnZhiDingVipPay.Grp = 2;
            this.btnZhiDingVipPay.HotKey = "";
            this.btnZhiDingVipPay.IsPay = "0";
            this.btnZhiDingVipPay.Location = new System.Drawing.Point(267, 0);
            this.btnZhiDingVipPay.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnZhiDingVipPay.Name = "btnZhiDingVipPay";
            this.btnZhiDingVipPay.Size = new System.Drawing.Size(92, 106);
            this.btnZhiDingVipPay.TabIndex = 36;
            this.btnZhiDingVipPay.TabStop = false;
            this.btnZhiDingVipPay.Tag = "8";
            this.btnZhiDingVipPay.Text = "取消";
            this.btnZhiDingVipPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnZhiDingVipPay.Click += new System.EventHandler(this.btnPayType_Click);
            // 
            // FrmPay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlPayDetail);
            this.Controls.Add(this.labelEx1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Name = "FrmPay";
            this.Size = new System.Drawing.Size(774, 539);
            this.Load += new System.EventHandler(this.FrmPay_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPay_KeyDown);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.labelEx1, 0);
            this.Controls.SetChildIndex(this.pnlPayDetail, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnvipDebt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnToken)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVPay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBank)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntVipPay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnWeiXin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnZhifb)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnZhiDingVipPay)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pnlPayDetail;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnBank;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntVipPay;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnWeiXin;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnZhifb;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCancel;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx1;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnOk;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnClose;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnVPay;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnvipDebt;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnToken;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnZhiDingVipPay;
    }
}
