/*
 * A member-debt dialog for the current order. The caller passes the member record, sets orderAmt,
 * alDebt and sellWay, then shows the form. Load copies those values and the member's credit limit
 * into the controls. Enter or the confirm button runs vipDebt, which checks the typed amount
 * against the order total and the credit limit. On success it stores the amount in chgAmt and
 * returns DialogResult.OK; cancel closes without OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 会员欠款
    /// </summary>
    public class FrmVipDebt : FrmBaseNew
    {
        private PanelLine panelLine3;
        private TextBox txtNowDebt;
        private Label label1;
        private Bntex btnCancel;
        private Bntex btnSure;
        private PanelLine panelLine2;
        private TextBox txtCreditAmt;
        private Label label2;
        private PanelLine panelLine1;
        private Label lblAlDebt;
        private Label lblDealNo;


        private vip_infoResult _vipInfo = null;

        /// <summary>
        /// Upper bound for this debt and the amount pre-filled in the debt box.
        /// </summary>
        public decimal orderAmt = 0m;
        /// <summary>
        /// 找零金额
        /// </summary>
        public decimal chgAmt = 0m;
        /// <summary>
        /// 已欠金额
        /// </summary>
        public decimal alDebt = 0m;
        /// <summary>
        /// The member record supplies credit_amt, which Load reads as the credit limit.
        /// </summary>
        public FrmVipDebt(vip_infoResult vipInfo)
        {
            InitializeComponent();
            _vipInfo = vipInfo;
        }
        /// <summary>
        /// Only SaleBackM lets a zero or negative debt pass validation.
        /// </summary>
        public SellWay sellWay = SellWay.Sell;



        /// <summary>
        /// Values are copied into the controls once, so the caller must set the public fields
        /// before the form loads.
        /// </summary>
        private void FrmVipDebt_Load(object sender, EventArgs e)
        {
            lblAlDebt.Text = alDebt.ToStringEx();
            txtCreditAmt.Text = _vipInfo.credit_amt.ToStringEx();
            txtNowDebt.Text = orderAmt.ToStringEx();
        }

        BizPayCodeHook hook = new BizPayCodeHook();
        bool isPayCode = false;

        private void StartScanCodeTask()
        {
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }



        /// <summary>
        /// 对话框热键绑定
        /// </summary>
        private void FrmVipDebt_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Enter runs the same validation as the confirm button.
                case Keys.Enter:
                    vipDebt();
                    break;
            }
        }

        private void vipDebt()
        {
            decimal nowDebt = 0m;
            // Checks run in order: parse, sign, at most orderAmt, then credit limit; each failure
            // shows a message and keeps the dialog open.
            if (!decimal.TryParse(txtNowDebt.Text, out nowDebt))
            {
                MessageBoxEx.Show(this, "请正确输入欠款金额!", "", false);
                txtNowDebt.Text = string.Empty;
                return;
            }
            else if (nowDebt <= 0 && sellWay != SellWay.SaleBackM)
            {
                MessageBoxEx.Show(this, "本次欠款金额不能小于零!", "", false);
                txtNowDebt.Text = string.Empty;
                return;
            }
            else if (nowDebt > orderAmt)
            {
                MessageBoxEx.Show(this, "本次欠款金额不能大于代收金额!", "", false);
                txtNowDebt.Text = string.Empty;
                return;
            }
            else
            {
                // With 300 already owed and a 500 limit, entering 250 gives 550 and is refused,
                // while 200 gives exactly 500 and passes.
                decimal allDebt = lblAlDebt.Text.ToDecimal() + txtNowDebt.Text.ToDecimal();
                if (allDebt > txtCreditAmt.Text.ToDecimal())
                {
                    MessageBoxEx.Show("当前会员欠款大于信誉额度!", "", false);
                    return;
                }
            }
            // The caller reads the accepted debt from chgAmt.
            this.chgAmt = txtNowDebt.Text.ToDecimal();
            // Setting DialogResult on a modal dialog closes it.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }


        /// <summary>
        /// 确认按钮
        /// </summary>
        private void btnSure_Click(object sender, EventArgs e)
        {
            vipDebt();
        }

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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelLine3 = new PanelLine(this.components);
            this.txtNowDebt = new TextBox();
            this.label1 = new Label();
            this.btnCancel = new Bntex();
            this.btnSure = new Bntex();
            this.panelLine2 = new PanelLine(this.components);
            this.txtCreditAmt = new TextBox();
            this.label2 = new Label();
            this.panelLine1 = new PanelLine(this.components);
            this.lblAlDebt = new Label();
            this.lblDealNo = new Label();
            this.panelLine3.SuspendLayout();
            ((ISupportInitialize)(this.btnCancel)).BeginInit();
            ((ISupportInitialize)(this.btnSure)).BeginInit();
            this.panelLine2.SuspendLayout();
            this.panelLine1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new Size(0, 25);
            this.lblTitle.Text = "";
            // 
            // panelLine3
            // 
            this.panelLine3.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine3.BorderType = DockStyle.Bottom;
            this.panelLine3.Controls.Add(this.txtNowDebt);
            this.panelLine3.Controls.Add(this.label1);
            this.panelLine3.CornerRadius = 8;
            this.panelLine3.Dock = DockStyle.Top;
            this.panelLine3.GotColor = Color.Transparent;
            this.panelLine3.Grp = 5;
            this.panelLine3.Location = new Point(2, 170);
            this.panelLine3.LostColor = Color.Transparent;
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new Size(348, 59);
            this.panelLine3.TabIndex = 56;
            // 
            // txtNowDebt
            // 
            this.txtNowDebt.Font = new Font("微软雅黑", 15F, FontStyle.Bold);
            this.txtNowDebt.Location = new Point(105, 12);
            this.txtNowDebt.Name = "txtNowDebt";
            this.txtNowDebt.Size = new Size(232, 34);
            this.txtNowDebt.TabIndex = 3;
            this.txtNowDebt.Text = "0.00";
            this.txtNowDebt.TextAlign = HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(20, 18);
            this.label1.Name = "label1";
            this.label1.Size = new Size(79, 22);
            this.label1.TabIndex = 7;
            this.label1.Text = "本次欠款:";
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = Color.Transparent;
            this.btnCancel.BorderType = DockStyle.None;
            this.btnCancel.BtnStyle = Bntex.ButtonStyle.Rounded;
            this.btnCancel.ButtonGotColor = Color.FromArgb(204, 245, 2);
            this.btnCancel.ButtonLostColor = Color.FromArgb(168, 202, 2);
            this.btnCancel.ButtonText = "取消(Esc)";
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.EnterColor = Color.Green;
            this.btnCancel.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnCancel.ForeFont = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.btnCancel.Grp = 2;
            this.btnCancel.HotKey = "";
            this.btnCancel.IsPay = "0";
            this.btnCancel.Location = new Point(234, 238);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(100, 48);
            this.btnCancel.TabIndex = 61;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.TextAlign = ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnSure
            // 
            this.btnSure.BorderColor = Color.Transparent;
            this.btnSure.BorderType = DockStyle.None;
            this.btnSure.BtnStyle = Bntex.ButtonStyle.Rounded;
            this.btnSure.ButtonGotColor = Color.FromArgb(255, 122, 122);
            this.btnSure.ButtonLostColor = Color.FromArgb(249, 79, 79);
            this.btnSure.ButtonText = "确认(Enter)";
            this.btnSure.CornerRadius = 8;
            this.btnSure.EnterColor = Color.Green;
            this.btnSure.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnSure.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnSure.ForeFont = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.btnSure.Grp = 2;
            this.btnSure.HotKey = "";
            this.btnSure.IsPay = "0";
            this.btnSure.Location = new Point(107, 238);
            this.btnSure.Margin = new Padding(3, 6, 3, 6);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new Size(100, 48);
            this.btnSure.TabIndex = 60;
            this.btnSure.TabStop = false;
            this.btnSure.Text = "查询(F5)";
            this.btnSure.TextAlign = ContentAlignment.MiddleCenter;
            this.btnSure.Click += new EventHandler(this.btnSure_Click);
            // 
            // panelLine2
            // 
            this.panelLine2.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine2.BorderType = DockStyle.Bottom;
            this.panelLine2.Controls.Add(this.txtCreditAmt);
            this.panelLine2.Controls.Add(this.label2);
            this.panelLine2.CornerRadius = 8;
            this.panelLine2.Dock = DockStyle.Top;
            this.panelLine2.GotColor = Color.Transparent;
            this.panelLine2.Grp = 5;
            this.panelLine2.Location = new Point(2, 111);
            this.panelLine2.LostColor = Color.Transparent;
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new Size(348, 59);
            this.panelLine2.TabIndex = 58;
            // 
            // txtCreditAmt
            // 
            this.txtCreditAmt.Enabled = false;
            this.txtCreditAmt.Font = new Font("微软雅黑", 15F, FontStyle.Bold);
            this.txtCreditAmt.Location = new Point(105, 13);
            this.txtCreditAmt.Name = "txtCreditAmt";
            this.txtCreditAmt.Size = new Size(232, 34);
            this.txtCreditAmt.TabIndex = 2;
            this.txtCreditAmt.Text = "0.00";
            this.txtCreditAmt.TextAlign = HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(20, 19);
            this.label2.Name = "label2";
            this.label2.Size = new Size(79, 22);
            this.label2.TabIndex = 5;
            this.label2.Text = "信誉额度:";
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine1.BorderType = DockStyle.Bottom;
            this.panelLine1.Controls.Add(this.lblAlDebt);
            this.panelLine1.Controls.Add(this.lblDealNo);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = DockStyle.Top;
            this.panelLine1.GotColor = Color.Transparent;
            this.panelLine1.Grp = 5;
            this.panelLine1.Location = new Point(2, 52);
            this.panelLine1.LostColor = Color.Transparent;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new Size(348, 59);
            this.panelLine1.TabIndex = 57;
            // 
            // lblAlDebt
            // 
            this.lblAlDebt.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblAlDebt.AutoEllipsis = true;
            this.lblAlDebt.BackColor = Color.White;
            this.lblAlDebt.BorderStyle = BorderStyle.FixedSingle;
            this.lblAlDebt.Enabled = false;
            this.lblAlDebt.Font = new Font("微软雅黑", 15F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblAlDebt.ForeColor = Color.Black;
            this.lblAlDebt.Location = new Point(105, 5);
            this.lblAlDebt.Name = "lblAlDebt";
            this.lblAlDebt.Size = new Size(232, 39);
            this.lblAlDebt.TabIndex = 1;
            this.lblAlDebt.Text = "0.00";
            this.lblAlDebt.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblDealNo
            // 
            this.lblDealNo.AutoSize = true;
            this.lblDealNo.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblDealNo.ForeColor = Color.Black;
            this.lblDealNo.Location = new Point(20, 15);
            this.lblDealNo.Name = "lblDealNo";
            this.lblDealNo.Size = new Size(63, 22);
            this.lblDealNo.TabIndex = 4;
            this.lblDealNo.Text = "已欠款:";
            // 
            // FrmVipDebt
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(352, 296);
            this.Controls.Add(this.panelLine3);
            this.Controls.Add(this.panelLine2);
            this.Controls.Add(this.panelLine1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSure);
            this.Name = "FrmVipDebt";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "会员欠款";
            this.Load += new EventHandler(this.FrmVipDebt_Load);
            this.KeyDown += new KeyEventHandler(this.FrmVipDebt_KeyDown);
            this.Controls.SetChildIndex(this.btnSure, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.panelLine1, 0);
            this.Controls.SetChildIndex(this.panelLine2, 0);
            this.Controls.SetChildIndex(this.panelLine3, 0);
            this.panelLine3.ResumeLayout(false);
            this.panelLine3.PerformLayout();
            ((ISupportInitialize)(this.btnCancel)).EndInit();
            ((ISupportInitialize)(this.btnSure)).EndInit();
            this.panelLine2.ResumeLayout(false);
            this.panelLine2.PerformLayout();
            this.panelLine1.ResumeLayout(false);
            this.panelLine1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
}
}
