// Layout of the weighing edition's pay screen FrmPay (no designer file in the first commit): the
// controls its code declares (FrmPay.cs), laid out plainly, with the event handlers its code
// defines wired to them. The pay-way buttons of pnlPayType carry the sort numbers (Tag) that
// GetGridStyle matches with the pay ways set up; the bank cards are added by LoadBankCard.
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS
{
    partial class FrmPay
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Font font = new Font("微软雅黑", 12F);
            Font bigFont = new Font("微软雅黑", 15F, FontStyle.Bold);
            this.timer1 = new System.Windows.Forms.Timer(this.components);

            #region 标题
            this.panel1 = new Panel { Name = "panel1", Dock = DockStyle.Top, Height = 36, BackColor = Color.FromArgb(44, 62, 80) };
            this.lblMsg = new Label { Name = "lblMsg", Dock = DockStyle.Fill, ForeColor = Color.White, Font = font, TextAlign = ContentAlignment.MiddleLeft, Text = "结算" };
            this.panel1.Controls.Add(this.lblMsg);
            #endregion

            #region 付款方式
            this.pnlControl = new PanelLine(this.components) { Name = "pnlControl", Dock = DockStyle.Top, Height = 79 };
            this.pnlLeft = new PanelLine(this.components) { Name = "pnlLeft", Dock = DockStyle.Left, Width = 20 };
            this.pnlRight = new PanelLine(this.components) { Name = "pnlRight", Dock = DockStyle.Right, Width = 20 };
            this.pnlPayType = new PanelLine(this.components) { Name = "pnlPayType", Dock = DockStyle.Fill };
            this.btnZhifb = new Bntex { Name = "btnZhifb", Text = "支付宝", Tag = 1 };
            this.btnWeiXin = new Bntex { Name = "btnWeiXin", Text = "微信", Tag = 2 };
            this.btnBWPay = new Bntex { Name = "btnBWPay", Text = "威支付", Tag = 3 };
            this.bntVipPay = new Bntex { Name = "bntVipPay", Text = "储值卡", Tag = 4 };
            this.btnBank = new Bntex { Name = "btnBank", Text = "银行卡", Tag = 5 };
            this.btnToken = new Bntex { Name = "btnToken", Text = "礼券", Tag = 6 };
            this.btnvipDebt = new Bntex { Name = "btnvipDebt", Text = "会员欠款", Tag = 7 };
            Bntex[] payTypes = { this.btnZhifb, this.btnWeiXin, this.btnBWPay, this.bntVipPay, this.btnBank, this.btnToken, this.btnvipDebt };
            for (int i = 0; i < payTypes.Length; i++)
            {
                payTypes[i].Dock = DockStyle.Left;
                payTypes[i].Width = 100;
                payTypes[i].Click += new System.EventHandler(this.btnPayType_Click);
            }
            for (int i = payTypes.Length - 1; i >= 0; i--)
                this.pnlPayType.Controls.Add(payTypes[i]);
            this.pnlControl.Controls.Add(this.pnlPayType);
            this.pnlControl.Controls.Add(this.pnlRight);
            this.pnlControl.Controls.Add(this.pnlLeft);
            #endregion

            this.pnlBody = new Panel { Name = "pnlBody", Dock = DockStyle.Fill };

            #region 金额
            this.panel2 = new Panel { Name = "panel2", Dock = DockStyle.Left, Width = 380 };
            this.panel7 = new Panel { Name = "panel7", Location = new Point(10, 10), Size = new Size(360, 50) };
            this.lblAmt = new Label { Name = "lblAmt", Text = "应收:", Location = new Point(0, 12), AutoSize = true, Font = font };
            this.uTotalAmt = new UserAmt { Name = "uTotalAmt", Location = new Point(80, 0), Size = new Size(270, 48) };
            this.panel7.Controls.AddRange(new Control[] { this.lblAmt, this.uTotalAmt });
            this.panel6 = new Panel { Name = "panel6", Location = new Point(10, 64), Size = new Size(360, 50) };
            this.label2 = new Label { Name = "label2", Text = "实收:", Location = new Point(0, 12), AutoSize = true, Font = font };
            this.uPayAmt = new UserAmt { Name = "uPayAmt", Location = new Point(80, 0), Size = new Size(270, 48) };
            this.panel6.Controls.AddRange(new Control[] { this.label2, this.uPayAmt });
            this.panel9 = new Panel { Name = "panel9", Location = new Point(10, 118), Size = new Size(360, 28) };
            this.label3 = new Label { Name = "label3", Text = "待收:", Location = new Point(0, 4), AutoSize = true, Font = font };
            this.lblDais = new Label { Name = "lblDais", Text = "0.00", Location = new Point(80, 4), AutoSize = true, Font = font };
            this.label6 = new Label { Name = "label6", Text = "已收:", Location = new Point(180, 4), AutoSize = true, Font = font };
            this.lblYiShou = new Label { Name = "lblYiShou", Text = "0.00", Location = new Point(240, 4), AutoSize = true, Font = font };
            this.panel9.Controls.AddRange(new Control[] { this.label3, this.lblDais, this.label6, this.lblYiShou });
            this.panel13 = new Panel { Name = "panel13", Location = new Point(10, 148), Size = new Size(360, 28) };
            this.label4 = new Label { Name = "label4", Text = "找零:", Location = new Point(0, 4), AutoSize = true, Font = font };
            this.lblZhaol = new Label { Name = "lblZhaol", Text = "0.00", Location = new Point(80, 4), AutoSize = true, Font = bigFont, ForeColor = Color.Red };
            this.label9 = new Label { Name = "label9", Text = "抹零:", Location = new Point(180, 4), AutoSize = true, Font = font };
            this.lblRoundAmt = new Label { Name = "lblRoundAmt", Text = "0.00", Location = new Point(240, 4), AutoSize = true, Font = font };
            this.panel13.Controls.AddRange(new Control[] { this.label4, this.lblZhaol, this.label9, this.lblRoundAmt });
            this.pnlDis = new Panel { Name = "pnlDis", Location = new Point(10, 178), Size = new Size(360, 28), Visible = false };
            this.label8 = new Label { Name = "label8", Text = "折扣:", Location = new Point(0, 4), AutoSize = true, Font = font };
            this.lblDiscount = new Label { Name = "lblDiscount", Location = new Point(80, 4), AutoSize = true, Font = font };
            this.pnlDis.Controls.AddRange(new Control[] { this.label8, this.lblDiscount });
            this.txtPay = new TextBoxEx(this.components) { Name = "txtPay", Location = new Point(10, 210), Size = new Size(360, 30), Font = font };
            this.dgvPayDetail = new DataGridView { Name = "dgvPayDetail", Location = new Point(10, 246), Size = new Size(360, 150), AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            this.colFlowId = new DataGridViewTextBoxColumn { Name = "colFlowId", HeaderText = "序号", Width = 40 };
            this.colpayway = new DataGridViewTextBoxColumn { Name = "colpayway", HeaderText = "付款方式", Visible = false };
            this.colpaywayname = new DataGridViewTextBoxColumn { Name = "colpaywayname", HeaderText = "付款方式", Width = 100 };
            this.colrate = new DataGridViewTextBoxColumn { Name = "colrate", HeaderText = "汇率", Width = 50 };
            this.colPayAmt = new DataGridViewTextBoxColumn { Name = "colPayAmt", HeaderText = "金额", Visible = false };
            this.disAmt = new DataGridViewTextBoxColumn { Name = "disAmt", HeaderText = "金额", Width = 80 };
            this.payAmt = new DataGridViewTextBoxColumn { Name = "payAmt", HeaderText = "付款金额", Visible = false };
            this.colcard = new DataGridViewTextBoxColumn { Name = "colcard", HeaderText = "卡号", Width = 80 };
            this.colpaywayid = new DataGridViewTextBoxColumn { Name = "colpaywayid", HeaderText = "编号", Visible = false };
            this.paymemo = new DataGridViewTextBoxColumn { Name = "paymemo", HeaderText = "备注", Visible = false };
            this.pay_type = new DataGridViewTextBoxColumn { Name = "pay_type", HeaderText = "类型", Visible = false };
            this.paywayIsIntegral = new DataGridViewTextBoxColumn { Name = "paywayIsIntegral", HeaderText = "积分", Visible = false };
            this.vpay_type = new DataGridViewTextBoxColumn { Name = "vpay_type", HeaderText = "威支付类型", Visible = false };
            this.dgvPayDetail.Columns.AddRange(new DataGridViewColumn[] { this.colFlowId, this.colpayway, this.colpaywayname, this.colrate, this.colPayAmt, this.disAmt,
                this.payAmt, this.colcard, this.colpaywayid, this.paymemo, this.pay_type, this.paywayIsIntegral, this.vpay_type });
            this.panel2.Controls.AddRange(new Control[] { this.panel7, this.panel6, this.panel9, this.panel13, this.pnlDis, this.txtPay, this.dgvPayDetail });
            #endregion

            #region 数字键与功能键
            this.panel5 = new Panel { Name = "panel5", Dock = DockStyle.Fill };
            this.btnnum7 = new Bntex { Name = "btnnum7", Text = "7" };
            this.btnnum8 = new Bntex { Name = "btnnum8", Text = "8" };
            this.btnnum9 = new Bntex { Name = "btnnum9", Text = "9" };
            this.btnnum4 = new Bntex { Name = "btnnum4", Text = "4" };
            this.btnnum5 = new Bntex { Name = "btnnum5", Text = "5" };
            this.btnnum6 = new Bntex { Name = "btnnum6", Text = "6" };
            this.btnnum1 = new Bntex { Name = "btnnum1", Text = "1" };
            this.btnnum2 = new Bntex { Name = "btnnum2", Text = "2" };
            this.btnnum3 = new Bntex { Name = "btnnum3", Text = "3" };
            this.btnnum0 = new Bntex { Name = "btnnum0", Text = "0" };
            this.btnnum1_ = new Bntex { Name = "btnnum1_", Text = "." };
            this.btnDel = new Bntex { Name = "btnDel", Text = "" };
            Bntex[] keys = { this.btnnum7, this.btnnum8, this.btnnum9, this.btnnum4, this.btnnum5, this.btnnum6, this.btnnum1, this.btnnum2, this.btnnum3, this.btnnum0, this.btnnum1_, this.btnDel };
            for (int i = 0; i < keys.Length; i++)
            {
                keys[i].Location = new Point(10 + i % 3 * 76, 10 + i / 3 * 60);
                keys[i].Size = new Size(72, 56);
                keys[i].Font = bigFont;
                if (keys[i] != this.btnDel) keys[i].Click += new System.EventHandler(this.btnnum1_Click);
            }
            this.panel5.Controls.AddRange(keys);

            this.pnlNoControl = new PanelLine(this.components) { Name = "pnlNoControl", Location = new Point(240, 10), Size = new Size(80, 236) };
            this.bntex1 = new Bntex { Name = "bntex1" };
            this.bntex2 = new Bntex { Name = "bntex2" };
            this.bntex3 = new Bntex { Name = "bntex3" };
            this.bntex4 = new Bntex { Name = "bntex4" };
            Bntex[] quick = { this.bntex1, this.bntex2, this.bntex3, this.bntex4 };
            for (int i = 0; i < quick.Length; i++)
            {
                quick[i].Location = new Point(0, i * 60);
                quick[i].Size = new Size(76, 56);
            }
            this.pnlNoControl.Controls.AddRange(quick);

            this.panelLine1 = new PanelLine(this.components) { Name = "panelLine1", Location = new Point(10, 252), Size = new Size(310, 56) };
            this.btnDiscount = new Bntex { Name = "btnDiscount", Text = "整单折扣", Location = new Point(0, 0), Size = new Size(100, 56) };
            this.btnML = new Bntex { Name = "btnML", Text = "抹零", Location = new Point(104, 0), Size = new Size(100, 56) };
            this.btnCancel = new Bntex { Name = "btnCancel", Text = "取消", Location = new Point(208, 0), Size = new Size(100, 56) };
            this.panelLine1.Controls.AddRange(new Control[] { this.btnDiscount, this.btnML, this.btnCancel });
            this.btnPay = new Bntex { Name = "btnPay", Text = "确认付款", Location = new Point(10, 312), Size = new Size(310, 60), Font = bigFont };
            this.panel5.Controls.AddRange(new Control[] { this.pnlNoControl, this.panelLine1, this.btnPay });
            #endregion

            #region 银行卡
            this.panel11 = new Panel { Name = "panel11", Dock = DockStyle.Right, Width = 140 };
            this.panel3 = new Panel { Name = "panel3", Dock = DockStyle.Top, Height = 36 };
            this.btnSubItemUpPage = new Bntex { Name = "btnSubItemUpPage", Dock = DockStyle.Fill };
            this.panel3.Controls.Add(this.btnSubItemUpPage);
            this.panel4 = new Panel { Name = "panel4", Dock = DockStyle.Bottom, Height = 36 };
            this.btnSubItemNextPage = new Bntex { Name = "btnSubItemNextPage", Dock = DockStyle.Fill };
            this.panel4.Controls.Add(this.btnSubItemNextPage);
            this.pnlBankCard = new Panel { Name = "pnlBankCard", Dock = DockStyle.Fill };
            this.panel11.Controls.AddRange(new Control[] { this.pnlBankCard, this.panel3, this.panel4 });
            #endregion

            this.pnlBody.Controls.Add(this.panel5);
            this.pnlBody.Controls.Add(this.panel11);
            this.pnlBody.Controls.Add(this.panel2);

            #region 事件
            this.btnPay.Click += new System.EventHandler(this.btnPay_Click);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            this.btnDel.DoubleClick += new System.EventHandler(this.btnDel_DoubleClick);
            this.btnDiscount.Click += new System.EventHandler(this.btnDiscount_Click);
            this.btnML.Click += new System.EventHandler(this.btnML_Click);
            this.bntex1.Click += new System.EventHandler(this.panelLine1_Click);
            this.bntex2.Click += new System.EventHandler(this.panelLine2_Click);
            this.bntex3.Click += new System.EventHandler(this.panelLine3_Click);
            this.bntex4.Click += new System.EventHandler(this.panelLine4_Click);
            this.btnSubItemUpPage.Click += new System.EventHandler(this.btnSubItemUpPage_Click);
            this.btnSubItemNextPage.Click += new System.EventHandler(this.btnSubItemNextPage_Click);
            this.txtPay.KeyPress += new KeyPressEventHandler(this.txtPay_KeyPress);
            this.txtPay.TextChanged += new System.EventHandler(this.txtPay_TextChanged);
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.Load += new System.EventHandler(this.FrmPay_Load);
            this.Shown += new System.EventHandler(this.FrmPay_Shown);
            this.Activated += new System.EventHandler(this.FrmPay_Activated);
            this.FormClosing += new FormClosingEventHandler(this.FrmPay_FormClosing);
            this.KeyDown += new KeyEventHandler(this.FrmPay_KeyDown);
            #endregion

            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(900, 540);
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.pnlControl);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmPay";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "结算";
        }
    }
}
