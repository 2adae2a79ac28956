using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS.Pub.DrawControl
{
    partial class UCtrlSaleNew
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCtrlSaleNew));
            this.panlFill = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.panlTop2 = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.panlCls = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.btnClsNext = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblClsPre = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.panlTop = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.panlBigCls = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.lblBigClsNext = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblBigClsPre = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.panlBottomFill = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.lblMore = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblVip = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnQueryType = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblKeyboard = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblVPay = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblAccount = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblMsg = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.pnlQuery = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.lblTS = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.panlTop2.SuspendLayout();
            this.panlTop.SuspendLayout();
            this.panlBottomFill.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnQueryType)).BeginInit();
            this.pnlQuery.SuspendLayout();
            this.SuspendLayout();
            // 
            // panlFill
            // 
            this.panlFill.BackColor = System.Drawing.Color.Transparent;
            this.panlFill.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panlFill.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panlFill.BorderType = System.Windows.Forms.DockStyle.None;
            this.panlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panlFill.Location = new System.Drawing.Point(0, 120);
            this.panlFill.Name = "panlFill";
            this.panlFill.Size = new System.Drawing.Size(704, 448);
            this.panlFill.TabIndex = 16;
            // 
            // panlTop2
            // 
            this.panlTop2.BackColor = System.Drawing.Color.White;
            this.panlTop2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panlTop2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panlTop2.Controls.Add(this.panlCls);
            this.panlTop2.Controls.Add(this.btnClsNext);
            this.panlTop2.Controls.Add(this.lblClsPre);
            this.panlTop2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panlTop2.Location = new System.Drawing.Point(0, 60);
            this.panlTop2.Name = "panlTop2";
            this.panlTop2.Size = new System.Drawing.Size(704, 60);
            this.panlTop2.TabIndex = 18;
            // 
            // panlCls
            // 
            this.panlCls.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panlCls.BorderType = System.Windows.Forms.DockStyle.None;
            this.panlCls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panlCls.Location = new System.Drawing.Point(89, 0);
            this.panlCls.Name = "panlCls";
            this.panlCls.Size = new System.Drawing.Size(526, 60);
            this.panlCls.TabIndex = 3;
            // 
            // btnClsNext
            // 
            this.btnClsNext.BackColor = System.Drawing.Color.Transparent;
            this.btnClsNext.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnClsNext.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.btnClsNext.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.btnClsNext.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClsNext.BorderWidth = 1;
            this.btnClsNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClsNext.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClsNext.FunckeyHeight = 15;
            this.btnClsNext.FuncKeyText = "";
            this.btnClsNext.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClsNext.Image = ((System.Drawing.Image)(resources.GetObject("btnClsNext.Image")));
            this.btnClsNext.Location = new System.Drawing.Point(615, 0);
            this.btnClsNext.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnClsNext.Name = "btnClsNext";
            this.btnClsNext.Size = new System.Drawing.Size(89, 60);
            this.btnClsNext.TabIndex = 2;
            this.btnClsNext.Click += new System.EventHandler(this.btnClsNext_Click);
            // 
            // lblClsPre
            // 
            this.lblClsPre.BackColor = System.Drawing.Color.Transparent;
            this.lblClsPre.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblClsPre.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblClsPre.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblClsPre.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblClsPre.BorderWidth = 1;
            this.lblClsPre.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblClsPre.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblClsPre.FunckeyHeight = 15;
            this.lblClsPre.FuncKeyText = "";
            this.lblClsPre.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblClsPre.Image = ((System.Drawing.Image)(resources.GetObject("lblClsPre.Image")));
            this.lblClsPre.Location = new System.Drawing.Point(0, 0);
            this.lblClsPre.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblClsPre.Name = "lblClsPre";
            this.lblClsPre.Size = new System.Drawing.Size(89, 60);
            this.lblClsPre.TabIndex = 1;
            this.lblClsPre.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblClsPre.Click += new System.EventHandler(this.lblClsPre_Click);
            // 
            // panlTop
            // 
            this.panlTop.BackColor = System.Drawing.Color.White;
            this.panlTop.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panlTop.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panlTop.Controls.Add(this.panlBigCls);
            this.panlTop.Controls.Add(this.lblBigClsNext);
            this.panlTop.Controls.Add(this.lblBigClsPre);
            this.panlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panlTop.Location = new System.Drawing.Point(0, 0);
            this.panlTop.Margin = new System.Windows.Forms.Padding(0);
            this.panlTop.Name = "panlTop";
            this.panlTop.Size = new System.Drawing.Size(704, 60);
            this.panlTop.TabIndex = 17;
            // 
            // panlBigCls
            // 
            this.panlBigCls.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panlBigCls.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panlBigCls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panlBigCls.Location = new System.Drawing.Point(89, 0);
            this.panlBigCls.Name = "panlBigCls";
            this.panlBigCls.Size = new System.Drawing.Size(526, 60);
            this.panlBigCls.TabIndex = 2;
            // 
            // lblBigClsNext
            // 
            this.lblBigClsNext.BackColor = System.Drawing.Color.Transparent;
            this.lblBigClsNext.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblBigClsNext.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblBigClsNext.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblBigClsNext.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblBigClsNext.BorderWidth = 1;
            this.lblBigClsNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblBigClsNext.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblBigClsNext.FunckeyHeight = 15;
            this.lblBigClsNext.FuncKeyText = "";
            this.lblBigClsNext.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblBigClsNext.Image = ((System.Drawing.Image)(resources.GetObject("lblBigClsNext.Image")));
            this.lblBigClsNext.Location = new System.Drawing.Point(615, 0);
            this.lblBigClsNext.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblBigClsNext.Name = "lblBigClsNext";
            this.lblBigClsNext.Size = new System.Drawing.Size(89, 60);
            this.lblBigClsNext.TabIndex = 1;
            this.lblBigClsNext.Click += new System.EventHandler(this.lblBigClsNext_Click);
            // 
            // lblBigClsPre
            // 
            this.lblBigClsPre.BackColor = System.Drawing.Color.Transparent;
            this.lblBigClsPre.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblBigClsPre.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblBigClsPre.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblBigClsPre.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblBigClsPre.BorderWidth = 1;
            this.lblBigClsPre.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblBigClsPre.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblBigClsPre.FunckeyHeight = 15;
            this.lblBigClsPre.FuncKeyText = "";
            this.lblBigClsPre.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblBigClsPre.Image = ((System.Drawing.Image)(resources.GetObject("lblBigClsPre.Image")));
            this.lblBigClsPre.Location = new System.Drawing.Point(0, 0);
            this.lblBigClsPre.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblBigClsPre.Name = "lblBigClsPre";
            this.lblBigClsPre.Size = new System.Drawing.Size(89, 60);
            this.lblBigClsPre.TabIndex = 0;
            this.lblBigClsPre.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblBigClsPre.Click += new System.EventHandler(this.lblBigClsPre_Click);
            // 
            // panlBottomFill
            // 
            this.panlBottomFill.BackColor = System.Drawing.Color.White;
            this.panlBottomFill.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panlBottomFill.BorderType = System.Windows.Forms.DockStyle.None;
            this.panlBottomFill.Controls.Add(this.lblMore);
            this.panlBottomFill.Controls.Add(this.lblVip);
            this.panlBottomFill.Controls.Add(this.btnQueryType);
            this.panlBottomFill.Controls.Add(this.lblKeyboard);
            this.panlBottomFill.Controls.Add(this.lblVPay);
            this.panlBottomFill.Controls.Add(this.lblAccount);
            this.panlBottomFill.Controls.Add(this.lblMsg);
            this.panlBottomFill.Controls.Add(this.pnlQuery);
            this.panlBottomFill.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panlBottomFill.Location = new System.Drawing.Point(0, 568);
            this.panlBottomFill.Name = "panlBottomFill";
            this.panlBottomFill.Size = new System.Drawing.Size(704, 80);
            this.panlBottomFill.TabIndex = 15;
            // 
            // lblMore
            // 
            this.lblMore.BackColor = System.Drawing.Color.White;
            this.lblMore.BorderColor = System.Drawing.Color.FromArgb(226, 226, 226);
            this.lblMore.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblMore.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblMore.BorderType = System.Windows.Forms.DockStyle.Left;
            this.lblMore.BorderWidth = 1;
            this.lblMore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMore.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblMore.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblMore.FunckeyHeight = 15;
            this.lblMore.FuncKeyText = "F8";
            this.lblMore.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMore.Image = ((System.Drawing.Image)(resources.GetObject("lblMore.Image")));
            this.lblMore.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblMore.Location = new System.Drawing.Point(251, 0);
            this.lblMore.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblMore.Name = "lblMore";
            this.lblMore.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblMore.Size = new System.Drawing.Size(125, 80);
            this.lblMore.TabIndex = 22;
            this.lblMore.Text = "更多功能";
            this.lblMore.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblMore.Click += new System.EventHandler(this.lblMore_Click);
            // 
            // lblVip
            // 
            this.lblVip.BackColor = System.Drawing.Color.White;
            this.lblVip.BorderColor = System.Drawing.Color.FromArgb(226, 226, 226);
            this.lblVip.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblVip.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblVip.BorderType = System.Windows.Forms.DockStyle.Left;
            this.lblVip.BorderWidth = 1;
            this.lblVip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblVip.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblVip.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblVip.FunckeyHeight = 15;
            this.lblVip.FuncKeyText = "F7";
            this.lblVip.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblVip.Image = ((System.Drawing.Image)(resources.GetObject("lblVip.Image")));
            this.lblVip.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblVip.Location = new System.Drawing.Point(377, 0);
            this.lblVip.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblVip.Name = "lblVip";
            this.lblVip.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblVip.Size = new System.Drawing.Size(125, 80);
            this.lblVip.TabIndex = 21;
            this.lblVip.Text = "会员";
            this.lblVip.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblVip.Click += new System.EventHandler(this.lblVip_Click);
            // 
            // btnQueryType
            // 
            this.btnQueryType.BorderColor = System.Drawing.Color.Transparent;
            this.btnQueryType.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnQueryType.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.btnQueryType.ButtonGotColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btnQueryType.ButtonLostColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btnQueryType.ButtonText = "精";
            this.btnQueryType.CornerRadius = 8;
            this.btnQueryType.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnQueryType.EnterColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btnQueryType.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnQueryType.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnQueryType.Grp = 2;
            this.btnQueryType.HotKey = "";
            this.btnQueryType.IsPay = "0";
            this.btnQueryType.Location = new System.Drawing.Point(0, 3);
            this.btnQueryType.Name = "btnQueryType";
            this.btnQueryType.Size = new System.Drawing.Size(32, 35);
            this.btnQueryType.TabIndex = 20;
            this.btnQueryType.TabStop = false;
            this.btnQueryType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQueryType.Click += new System.EventHandler(this.btnQueryType_Click);
            // 
            // lblKeyboard
            // 
            this.lblKeyboard.BackColor = System.Drawing.Color.Transparent;
            this.lblKeyboard.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblKeyboard.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblKeyboard.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblKeyboard.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblKeyboard.BorderWidth = 1;
            this.lblKeyboard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblKeyboard.FunckeyHeight = 15;
            this.lblKeyboard.FuncKeyText = "";
            this.lblKeyboard.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblKeyboard.Image = ((System.Drawing.Image)(resources.GetObject("lblKeyboard.Image")));
            this.lblKeyboard.Location = new System.Drawing.Point(221, 3);
            this.lblKeyboard.Margin = new System.Windows.Forms.Padding(0);
            this.lblKeyboard.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblKeyboard.Name = "lblKeyboard";
            this.lblKeyboard.Size = new System.Drawing.Size(30, 35);
            this.lblKeyboard.TabIndex = 18;
            this.lblKeyboard.Click += new System.EventHandler(this.lblKeyboard_Click);
            // 
            // lblVPay
            // 
            this.lblVPay.BackColor = System.Drawing.Color.FromArgb(73, 170, 242);
            this.lblVPay.BorderColor = System.Drawing.Color.FromArgb(73, 170, 242);
            this.lblVPay.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblVPay.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblVPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVPay.BorderWidth = 1;
            this.lblVPay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblVPay.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblVPay.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lblVPay.ForeColor = System.Drawing.Color.White;
            this.lblVPay.FunckeyHeight = 15;
            this.lblVPay.FuncKeyText = "";
            this.lblVPay.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblVPay.Image = ((System.Drawing.Image)(resources.GetObject("lblVPay.Image")));
            this.lblVPay.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblVPay.Location = new System.Drawing.Point(504, 0);
            this.lblVPay.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblVPay.Name = "lblVPay";
            this.lblVPay.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblVPay.Size = new System.Drawing.Size(100, 80);
            this.lblVPay.TabIndex = 16;
            this.lblVPay.Text = "威支付";
            this.lblVPay.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblVPay.Click += new System.EventHandler(this.lblVPay_Click);
            // 
            // lblAccount
            // 
            this.lblAccount.BackColor = System.Drawing.Color.FromArgb(244, 102, 43);
            this.lblAccount.BorderColor = System.Drawing.Color.FromArgb(244, 102, 43);
            this.lblAccount.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblAccount.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblAccount.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblAccount.BorderWidth = 1;
            this.lblAccount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblAccount.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblAccount.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.lblAccount.ForeColor = System.Drawing.Color.White;
            this.lblAccount.FunckeyHeight = 15;
            this.lblAccount.FuncKeyText = "";
            this.lblAccount.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblAccount.Image = ((System.Drawing.Image)(resources.GetObject("lblAccount.Image")));
            this.lblAccount.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblAccount.Location = new System.Drawing.Point(604, 0);
            this.lblAccount.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblAccount.Size = new System.Drawing.Size(100, 80);
            this.lblAccount.TabIndex = 15;
            this.lblAccount.Text = "结账Enter";
            this.lblAccount.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblAccount.Click += new System.EventHandler(this.lblAccount_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblMsg.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblMsg.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblMsg.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblMsg.BorderWidth = 1;
            this.lblMsg.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblMsg.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblMsg.ForeColor = System.Drawing.Color.FromArgb(250, 135, 75);
            this.lblMsg.FunckeyHeight = 15;
            this.lblMsg.FuncKeyText = "";
            this.lblMsg.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMsg.Location = new System.Drawing.Point(3, 41);
            this.lblMsg.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(248, 45);
            this.lblMsg.TabIndex = 14;
            this.lblMsg.Tag = "8000";
            // 
            // pnlQuery
            // 
            this.pnlQuery.BackColor = System.Drawing.Color.Transparent;
            this.pnlQuery.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlQuery.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlQuery.Controls.Add(this.lblTS);
            this.pnlQuery.Controls.Add(this.txtUser);
            this.pnlQuery.Location = new System.Drawing.Point(32, 3);
            this.pnlQuery.Name = "pnlQuery";
            this.pnlQuery.Size = new System.Drawing.Size(187, 35);
            this.pnlQuery.TabIndex = 3;
            // 
            // lblTS
            // 
            this.lblTS.AutoSize = true;
            this.lblTS.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.lblTS.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblTS.ForeColor = System.Drawing.Color.Gray;
            this.lblTS.Location = new System.Drawing.Point(3, 7);
            this.lblTS.Margin = new System.Windows.Forms.Padding(0);
            this.lblTS.Name = "lblTS";
            this.lblTS.Size = new System.Drawing.Size(181, 20);
            this.lblTS.TabIndex = 19;
            this.lblTS.Text = "货号/主条码/支付码/拼音码";
            this.lblTS.Click += new System.EventHandler(this.lblTS_Click);
            // 
            // txtUser
            // 
            this.txtUser.BackColor = System.Drawing.Color.White;
            this.txtUser.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtUser.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.txtUser.ForeColor = System.Drawing.Color.FromArgb(54, 54, 54);
            this.txtUser.Location = new System.Drawing.Point(2, 9);
            this.txtUser.Margin = new System.Windows.Forms.Padding(0);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(182, 18);
            this.txtUser.TabIndex = 20;
            this.txtUser.TextChanged += new System.EventHandler(this.txtUser_TextChanged);
            this.txtUser.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUser_KeyDown);
            this.txtUser.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUser_KeyPress);
            this.txtUser.Leave += new System.EventHandler(this.txtUser_Leave);
            // 
            // UCtrlSaleNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.panlFill);
            this.Controls.Add(this.panlTop2);
            this.Controls.Add(this.panlTop);
            this.Controls.Add(this.panlBottomFill);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "UCtrlSaleNew";
            this.Size = new System.Drawing.Size(704, 648);
            this.Load += new System.EventHandler(this.UCtrlSale_Load);
            this.panlTop2.ResumeLayout(false);
            this.panlTop.ResumeLayout(false);
            this.panlBottomFill.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnQueryType)).EndInit();
            this.pnlQuery.ResumeLayout(false);
            this.pnlQuery.PerformLayout();
            this.ResumeLayout(false);

        }

        private MILELOR.Cloud.POS.ControlEx.PanelEx panlBottomFill;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblKeyboard;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblVPay;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblAccount;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblMsg;
        private MILELOR.Cloud.POS.ControlEx.PanelEx pnlQuery;
        private MILELOR.Cloud.POS.ControlEx.PanelEx panlFill;
        private MILELOR.Cloud.POS.ControlEx.PanelEx panlTop;
        private MILELOR.Cloud.POS.ControlEx.PanelEx panlTop2;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblBigClsPre;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblBigClsNext;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblClsPre;
        private MILELOR.Cloud.POS.ControlEx.LabelEx btnClsNext;
        private MILELOR.Cloud.POS.ControlEx.PanelEx panlCls;
        private MILELOR.Cloud.POS.ControlEx.PanelEx panlBigCls;
        private System.Windows.Forms.Label lblTS;
        private System.Windows.Forms.TextBox txtUser;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnQueryType;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblMore;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblVip;
    }
}
