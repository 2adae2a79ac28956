/*
 * Shows a dialog where the cashier chooses how much of a member's rebate balance to apply to an
 * order. The caller sets orderAmt and retuAmt before showing it. Load fills the read-only fields
 * and proposes the smaller of the two, and each activation puts focus back on the pay amount box.
 * The amount comes from the on-screen keypad (btnSender, btnDel) or from the keyboard, filtered by
 * txtPayAmt_KeyPress, and isFirst decides whether a keypad press replaces or appends. Confirming
 * by button or Enter runs btnSave_Click, which checks both limits, asks for confirmation and
 * closes with OK, while Cancel closes with Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    public class FrmRetuPay : FrmBase
    {

        /// <summary>
        /// Amount still owed on the order. Load reads it and btnSave_Click uses it as an upper
        /// limit, so the caller must set it before the form loads.
        /// </summary>
        public decimal orderAmt = 0;
        /// <summary>
        /// Member's rebate balance on entry and the other upper limit. After a confirmed save it is
        /// overwritten with the chosen amount, so after OK the caller reads it as the result.
        /// </summary>
        public decimal retuAmt = 0;
        /// <summary>
        /// Stays true until the first keypad or keyboard input, so the first keypad press replaces
        /// the proposed amount instead of appending to it.
        /// </summary>
        private bool isFirst = true;
        /// <summary>
        /// Parsed pay amount from the last save attempt. It is set before validation, so it also
        /// holds a rejected value while the dialog stays open.
        /// </summary>
        public decimal Result = 0;
        #region 控件
        /// <summary>
        /// 线条（下划线）
        /// </summary>
        private PanelLine panelLine3;
        /// <summary>
        /// 线条（下划线）
        /// </summary>
        private PanelLine panelLine6;
        /// <summary>
        /// 输入金额
        /// </summary>
        private TextBoxEx txtPayAmt;
        /// <summary>
        /// 当前使用返利金额
        /// </summary>
        private System.Windows.Forms.Label lblUserStoreAmt;
        /// <summary>
        /// 线条（下划线）
        /// </summary>
        private PanelLine panelLine2;
        /// <summary>
        /// 线条（下划线）
        /// </summary>
        private PanelLine panelLine5;
        /// <summary>
        /// 返利余额
        /// </summary>
        private TextBoxEx txtVipRetuAmt;
        /// <summary>
        /// 返利余额
        /// </summary>
        private System.Windows.Forms.Label lblStoreAmt;
        /// <summary>
        /// 线条（下划线）
        /// </summary>
        private PanelLine panelLine1;
        /// <summary>
        /// 线条（下划线）
        /// </summary>
        private PanelLine panelLine4;
        /// <summary>
        /// 待支付金额
        /// </summary>
        private TextBoxEx txtOrderAmt;
        /// <summary>
        /// 待支付金额
        /// </summary>
        private System.Windows.Forms.Label lblOrderAmt;
        /// <summary>
        /// 标题
        /// </summary>
        private System.Windows.Forms.Label lblTitle;

        /// <summary>
        /// Bottom panel that holds the keypad, delete, confirm and cancel buttons.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntCancel;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnSave;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnDel;
        /// <summary>
        /// 数字00
        /// </summary>
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex2;
        /// <summary>
        /// 小数点
        /// </summary>
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex1;
        /// <summary>
        /// 数字0
        /// </summary>
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt0;
        /// <summary>
        /// 数字3
        /// </summary>
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt9;
        /// <summary>
        /// 数字2
        /// </summary>
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt8;
        /// <summary>
        /// 数字1
        /// </summary>
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt7;
        /// <summary>
        /// 数字6
        /// </summary>
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt6;
        /// <summary>
        /// 数字5
        /// </summary>
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt5;
        /// <summary>
        /// 数字4
        /// </summary>
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt4;
        /// <summary>
        /// 数字9
        /// </summary>
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt3;
        /// <summary>
        /// 数字8
        /// </summary>
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt2;
        /// <summary>
        /// 数字7
        /// </summary>
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt1;
        #endregion

        public FrmRetuPay()
        {            
            InitializeComponent();
        }

        private void FrmRetuPay_Activated(object sender, EventArgs e)
        {
            // Runs on every activation, not only the first, so focus returns to the pay box with
            // its text selected and the window is kept above others.
            txtPayAmt.Focus();
            txtPayAmt.SelectAll();
            this.TopMost = true;
        }

        /// <summary>
        /// 界面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmRetuPay_Load(object sender, EventArgs e)
        {
            this.txtOrderAmt.Text = orderAmt.ToString("0.00");          
            // Proposes the smaller of order amount and balance. For example, order 50 and balance
            // 30 gives 30.00, and order 20 and balance 30 gives 20.00.
            if (orderAmt >= retuAmt)
            {
                txtVipRetuAmt.Text = txtPayAmt.Text = retuAmt.ToString("0.00");
            }
            else
            {
                txtVipRetuAmt.Text = retuAmt.ToString("0.00");
                txtPayAmt.Text = orderAmt.ToString("0.00");
            }
        }
        /// <summary>
        /// 退出按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bntCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 数字键盘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSender(object sender, EventArgs e)
        {
            // The inserted text is the button's ButtonText, not its Name, Text or Tag, so what
            // each keypad key types is set by ButtonText alone.
            string str = ((MILELOR.Cloud.POS.ControlEx.Bntex)sender).ButtonText;
            // A second decimal point is ignored only when appending. On the first press a "."
            // replaces the whole text.
            if (str == "." && !isFirst && txtPayAmt.Text.IndexOf(".") > -1) return;
            if (isFirst) txtPayAmt.Text = str;
            else txtPayAmt.Text += str;
            // Keeps the caret at the end so keyboard input continues after the inserted
            // characters.
            this.txtPayAmt.SelectionStart = this.txtPayAmt.Text.Length;
            isFirst = false;
        }

        /// <summary>
        /// 确认按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // A negative Result returns without a message. The limit checks below parse the text
            // again with Utils.ToDecimal instead of reusing Result.
            Result = UtilityHandler.TryDecimal(txtPayAmt.Text);
            if (Result < 0) return;

            // The balance is checked before the order amount, so an amount over both shows only
            // the balance message. For example, balance 30, order 50 and entry 40 shows the
            // balance message.
            if (Utils.ToDecimal(txtPayAmt.Text) > retuAmt)
            {
                MessageBoxEx.Show("支付金额不能大于返利余额" + (retuAmt.ToString()));
            }
            else if (Utils.ToDecimal(txtPayAmt.Text) > orderAmt)
            {
                MessageBoxEx.Show("支付金额不能大于待支付金额" + (orderAmt.ToString()));
            }
            else
            {
                // Answering No keeps the dialog open with the entry unchanged.
                DialogResult dr = MessageBoxEx.Show(this, "确定使用会员返利金额？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dr == DialogResult.No)
                {
                    return;
                }
                
                // Only this confirmed path changes retuAmt and closes with OK.
                retuAmt = Utils.ToDecimal(txtPayAmt.Text);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// 删除按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDel_Click(object sender, EventArgs e)
        {
            // The guard stops Substring from running on empty text. Removing the last character
            // leaves the box empty.
            if (txtPayAmt.Text.Length > 0)
                txtPayAmt.Text = txtPayAmt.Text.Substring(0, txtPayAmt.Text.Length - 1);
            this.txtPayAmt.SelectionStart = this.txtPayAmt.Text.Length;
        }

        /// <summary>
        /// 双击清空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDel_DoubleClick(object sender, EventArgs e)
        {
            // Resets the text to "0" without changing isFirst.
            txtPayAmt.Text = "0";
        }

        private void txtPayAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            int keyCode = e.KeyChar;
            // Key code 46 is ".", 48 to 57 are digits and 8 is backspace. The first test blocks a
            // second ".", and the second test blocks every other character.
            if (keyCode == 46 && txtPayAmt.Text.IndexOf(".") > -1) e.Handled = true; //小数点
            if (keyCode != 46 && (keyCode < 48 || keyCode > 57) && keyCode != 8)
            {
                //数字、小数点、删除
                e.Handled = true;
            }
            base.OnKeyPress(e);
            // Any key, even a rejected one, ends isFirst, so later keypad presses append.
            isFirst = false;
        }

        private void txtPayAmt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter takes the same validation and confirmation path as the confirm button.
                btnSave_Click(sender, e);
            }
        }
        #region 自动生成代码
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the components container only on explicit disposal, then lets the base form
            // release its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelLine3 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine6 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.txtPayAmt = new MILELOR.Cloud.POS.ControlEx.TextBoxEx();
            this.lblUserStoreAmt = new System.Windows.Forms.Label();
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine5 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.txtVipRetuAmt = new MILELOR.Cloud.POS.ControlEx.TextBoxEx();
            this.lblStoreAmt = new System.Windows.Forms.Label();
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine4 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.txtOrderAmt = new MILELOR.Cloud.POS.ControlEx.TextBoxEx();
            this.lblOrderAmt = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.bntCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnSave = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnDel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntex2 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntex1 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt0 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt9 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt8 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt7 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt6 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt5 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt4 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt3 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt2 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt1 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine3.SuspendLayout();
            this.panelLine6.SuspendLayout();
            this.panelLine2.SuspendLayout();
            this.panelLine5.SuspendLayout();
            this.panelLine1.SuspendLayout();
            this.panelLine4.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLine3
            // 
            this.panelLine3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine3.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine3.Controls.Add(this.panelLine6);
            this.panelLine3.Controls.Add(this.lblUserStoreAmt);
            this.panelLine3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine3.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine3.Grp = 5;
            this.panelLine3.Location = new System.Drawing.Point(0, 136);
            this.panelLine3.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new System.Drawing.Size(368, 46);
            this.panelLine3.TabIndex = 52;
            // 
            // panelLine6
            // 
            this.panelLine6.BackColor = System.Drawing.Color.White;
            this.panelLine6.BorderColor = System.Drawing.Color.White;
            this.panelLine6.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine6.Controls.Add(this.txtPayAmt);
            this.panelLine6.GotColor = System.Drawing.Color.White;
            this.panelLine6.Grp = 1;
            this.panelLine6.Location = new System.Drawing.Point(160, 6);
            this.panelLine6.LostColor = System.Drawing.Color.White;
            this.panelLine6.Name = "panelLine6";
            this.panelLine6.Size = new System.Drawing.Size(190, 35);
            this.panelLine6.TabIndex = 56;
            // 
            // txtPayAmt
            // 
            this.txtPayAmt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPayAmt.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPayAmt.HintText = null;
            this.txtPayAmt.Location = new System.Drawing.Point(17, 4);
            this.txtPayAmt.MaxLength = 10;
            this.txtPayAmt.Name = "txtPayAmt";
            this.txtPayAmt.Size = new System.Drawing.Size(156, 27);
            this.txtPayAmt.TabIndex = 1;
            this.txtPayAmt.Text = "0.00";
            this.txtPayAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPayAmt.TextHeight = 0;
            this.txtPayAmt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPayAmt_KeyDown);
            this.txtPayAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPayAmt_KeyPress);
            // 
            // lblUserStoreAmt
            // 
            this.lblUserStoreAmt.AutoSize = true;
            this.lblUserStoreAmt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUserStoreAmt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.lblUserStoreAmt.Location = new System.Drawing.Point(5, 12);
            this.lblUserStoreAmt.Name = "lblUserStoreAmt";
            this.lblUserStoreAmt.Size = new System.Drawing.Size(143, 22);
            this.lblUserStoreAmt.TabIndex = 7;
            this.lblUserStoreAmt.Text = "当前使用返利金额:";
            // 
            // panelLine2
            // 
            this.panelLine2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine2.Controls.Add(this.panelLine5);
            this.panelLine2.Controls.Add(this.lblStoreAmt);
            this.panelLine2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine2.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine2.Grp = 5;
            this.panelLine2.Location = new System.Drawing.Point(0, 90);
            this.panelLine2.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(368, 46);
            this.panelLine2.TabIndex = 53;
            // 
            // panelLine5
            // 
            this.panelLine5.BackColor = System.Drawing.Color.White;
            this.panelLine5.BorderColor = System.Drawing.Color.White;
            this.panelLine5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine5.Controls.Add(this.txtVipRetuAmt);
            this.panelLine5.GotColor = System.Drawing.Color.White;
            this.panelLine5.Grp = 1;
            this.panelLine5.Location = new System.Drawing.Point(160, 6);
            this.panelLine5.LostColor = System.Drawing.Color.White;
            this.panelLine5.Name = "panelLine5";
            this.panelLine5.Size = new System.Drawing.Size(190, 35);
            this.panelLine5.TabIndex = 56;
            // 
            // txtVipRetuAmt
            // 
            this.txtVipRetuAmt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtVipRetuAmt.Enabled = false;
            this.txtVipRetuAmt.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipRetuAmt.HintText = null;
            this.txtVipRetuAmt.Location = new System.Drawing.Point(17, 4);
            this.txtVipRetuAmt.MaxLength = 10;
            this.txtVipRetuAmt.Name = "txtVipRetuAmt";
            this.txtVipRetuAmt.Size = new System.Drawing.Size(156, 27);
            this.txtVipRetuAmt.TabIndex = 1;
            this.txtVipRetuAmt.Text = "0.00";
            this.txtVipRetuAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtVipRetuAmt.TextHeight = 0;
            // 
            // lblStoreAmt
            // 
            this.lblStoreAmt.AutoSize = true;
            this.lblStoreAmt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblStoreAmt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.lblStoreAmt.Location = new System.Drawing.Point(69, 12);
            this.lblStoreAmt.Name = "lblStoreAmt";
            this.lblStoreAmt.Size = new System.Drawing.Size(79, 22);
            this.lblStoreAmt.TabIndex = 5;
            this.lblStoreAmt.Text = "返利余额:";
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine1.Controls.Add(this.panelLine4);
            this.panelLine1.Controls.Add(this.lblOrderAmt);
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine1.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine1.Grp = 5;
            this.panelLine1.Location = new System.Drawing.Point(0, 44);
            this.panelLine1.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(368, 46);
            this.panelLine1.TabIndex = 51;
            // 
            // panelLine4
            // 
            this.panelLine4.BackColor = System.Drawing.Color.White;
            this.panelLine4.BorderColor = System.Drawing.Color.White;
            this.panelLine4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine4.Controls.Add(this.txtOrderAmt);
            this.panelLine4.GotColor = System.Drawing.Color.White;
            this.panelLine4.Grp = 1;
            this.panelLine4.Location = new System.Drawing.Point(160, 6);
            this.panelLine4.LostColor = System.Drawing.Color.White;
            this.panelLine4.Name = "panelLine4";
            this.panelLine4.Size = new System.Drawing.Size(190, 35);
            this.panelLine4.TabIndex = 56;
            // 
            // txtOrderAmt
            // 
            this.txtOrderAmt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtOrderAmt.Enabled = false;
            this.txtOrderAmt.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtOrderAmt.HintText = null;
            this.txtOrderAmt.Location = new System.Drawing.Point(17, 4);
            this.txtOrderAmt.MaxLength = 10;
            this.txtOrderAmt.Name = "txtOrderAmt";
            this.txtOrderAmt.Size = new System.Drawing.Size(156, 27);
            this.txtOrderAmt.TabIndex = 1;
            this.txtOrderAmt.Text = "0.00";
            this.txtOrderAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtOrderAmt.TextHeight = 0;
            // 
            // lblOrderAmt
            // 
            this.lblOrderAmt.AutoSize = true;
            this.lblOrderAmt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOrderAmt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.lblOrderAmt.Location = new System.Drawing.Point(21, 12);
            this.lblOrderAmt.Name = "lblOrderAmt";
            this.lblOrderAmt.Size = new System.Drawing.Size(127, 22);
            this.lblOrderAmt.TabIndex = 4;
            this.lblOrderAmt.Text = "当前待支付金额:";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoEllipsis = true;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(236)))), ((int)(((byte)(242)))));
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(368, 44);
            this.lblTitle.TabIndex = 50;
            this.lblTitle.Text = "使用返利金额";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.bntCancel);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.btnDel);
            this.panel1.Controls.Add(this.bntex2);
            this.panel1.Controls.Add(this.bntex1);
            this.panel1.Controls.Add(this.bnt0);
            this.panel1.Controls.Add(this.bnt9);
            this.panel1.Controls.Add(this.bnt8);
            this.panel1.Controls.Add(this.bnt7);
            this.panel1.Controls.Add(this.bnt6);
            this.panel1.Controls.Add(this.bnt5);
            this.panel1.Controls.Add(this.bnt4);
            this.panel1.Controls.Add(this.bnt3);
            this.panel1.Controls.Add(this.bnt2);
            this.panel1.Controls.Add(this.bnt1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 183);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(368, 358);
            this.panel1.TabIndex = 55;
            // 
            // bntCancel
            // 
            this.bntCancel.BorderColor = System.Drawing.Color.Transparent;
            this.bntCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntCancel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.WinXp;
            this.bntCancel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.bntCancel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.bntCancel.ButtonText = "取消";
            this.bntCancel.CornerRadius = 8;
            this.bntCancel.EnterColor = System.Drawing.Color.Green;
            this.bntCancel.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bntCancel.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.bntCancel.Grp = 2;
            this.bntCancel.HotKey = "";
            this.bntCancel.IsPay = "0";
            this.bntCancel.Location = new System.Drawing.Point(272, 97);
            this.bntCancel.Name = "bntCancel";
            this.bntCancel.Size = new System.Drawing.Size(75, 75);
            this.bntCancel.TabIndex = 40;
            this.bntCancel.TabStop = false;
            this.bntCancel.Tag = "Esc";
            this.bntCancel.Text = "+";
            this.bntCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntCancel.Click += new System.EventHandler(this.bntCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.BorderColor = System.Drawing.Color.Transparent;
            this.btnSave.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSave.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.WinXp;
            this.btnSave.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(245)))), ((int)(((byte)(2)))));
            this.btnSave.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnSave.ButtonText = "确定";
            this.btnSave.CornerRadius = 8;
            this.btnSave.EnterColor = System.Drawing.Color.Green;
            this.btnSave.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSave.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.Grp = 2;
            this.btnSave.HotKey = "";
            this.btnSave.IsPay = "0";
            this.btnSave.Location = new System.Drawing.Point(272, 186);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(74, 160);
            this.btnSave.TabIndex = 39;
            this.btnSave.TabStop = false;
            this.btnSave.Tag = "{Enter}";
            this.btnSave.Text = "Enter";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDel
            // 
            this.btnDel.BorderColor = System.Drawing.Color.Transparent;
            this.btnDel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.WinXp;
            this.btnDel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnDel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(184)))), ((int)(((byte)(199)))));
            this.btnDel.ButtonText = "退格";
            this.btnDel.CornerRadius = 8;
            this.btnDel.EnterColor = System.Drawing.Color.Green;
            this.btnDel.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDel.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnDel.Grp = 2;
            this.btnDel.HotKey = "";
            this.btnDel.IsPay = "0";
            this.btnDel.Location = new System.Drawing.Point(272, 10);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 75);
            this.btnDel.TabIndex = 38;
            this.btnDel.TabStop = false;
            this.btnDel.Text = "+";
            this.btnDel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            this.btnDel.DoubleClick += new System.EventHandler(this.btnDel_DoubleClick);
            // 
            // bntex2
            // 
            this.bntex2.BorderColor = System.Drawing.Color.Transparent;
            this.bntex2.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex2.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.WinXp;
            this.bntex2.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bntex2.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bntex2.ButtonText = "00";
            this.bntex2.CornerRadius = 8;
            this.bntex2.EnterColor = System.Drawing.Color.Green;
            this.bntex2.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex2.ForeColor = System.Drawing.Color.Black;
            this.bntex2.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold);
            this.bntex2.Grp = 2;
            this.bntex2.HotKey = "";
            this.bntex2.IsPay = "0";
            this.bntex2.Location = new System.Drawing.Point(189, 271);
            this.bntex2.Name = "bntex2";
            this.bntex2.Size = new System.Drawing.Size(75, 75);
            this.bntex2.TabIndex = 36;
            this.bntex2.TabStop = false;
            this.bntex2.Tag = "00";
            this.bntex2.Text = "Del";
            this.bntex2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntex2.Click += new System.EventHandler(this.btnSender);
            // 
            // bntex1
            // 
            this.bntex1.BorderColor = System.Drawing.Color.Transparent;
            this.bntex1.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex1.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.WinXp;
            this.bntex1.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bntex1.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bntex1.ButtonText = ".";
            this.bntex1.CornerRadius = 8;
            this.bntex1.EnterColor = System.Drawing.Color.Green;
            this.bntex1.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex1.ForeColor = System.Drawing.Color.Black;
            this.bntex1.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold);
            this.bntex1.Grp = 2;
            this.bntex1.HotKey = "";
            this.bntex1.IsPay = "0";
            this.bntex1.Location = new System.Drawing.Point(106, 271);
            this.bntex1.Name = "bntex1";
            this.bntex1.Size = new System.Drawing.Size(75, 75);
            this.bntex1.TabIndex = 35;
            this.bntex1.TabStop = false;
            this.bntex1.Tag = ".";
            this.bntex1.Text = ".";
            this.bntex1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntex1.Click += new System.EventHandler(this.btnSender);
            // 
            // bnt0
            // 
            this.bnt0.BorderColor = System.Drawing.Color.Transparent;
            this.bnt0.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt0.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.WinXp;
            this.bnt0.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt0.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt0.ButtonText = "0";
            this.bnt0.CornerRadius = 8;
            this.bnt0.EnterColor = System.Drawing.Color.Green;
            this.bnt0.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt0.ForeColor = System.Drawing.Color.Black;
            this.bnt0.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnt0.Grp = 2;
            this.bnt0.HotKey = "";
            this.bnt0.IsPay = "0";
            this.bnt0.Location = new System.Drawing.Point(23, 271);
            this.bnt0.Name = "bnt0";
            this.bnt0.Size = new System.Drawing.Size(75, 75);
            this.bnt0.TabIndex = 34;
            this.bnt0.TabStop = false;
            this.bnt0.Tag = "0";
            this.bnt0.Text = "0";
            this.bnt0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnt0.Click += new System.EventHandler(this.btnSender);
            // 
            // bnt9
            // 
            this.bnt9.BorderColor = System.Drawing.Color.Transparent;
            this.bnt9.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt9.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.WinXp;
            this.bnt9.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt9.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt9.ButtonText = "3";
            this.bnt9.CornerRadius = 8;
            this.bnt9.EnterColor = System.Drawing.Color.Green;
            this.bnt9.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt9.ForeColor = System.Drawing.Color.Black;
            this.bnt9.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnt9.Grp = 2;
            this.bnt9.HotKey = "";
            this.bnt9.IsPay = "0";
            this.bnt9.Location = new System.Drawing.Point(189, 184);
            this.bnt9.Name = "bnt9";
            this.bnt9.Size = new System.Drawing.Size(75, 75);
            this.bnt9.TabIndex = 33;
            this.bnt9.TabStop = false;
            this.bnt9.Tag = "3";
            this.bnt9.Text = "9";
            this.bnt9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnt9.Click += new System.EventHandler(this.btnSender);
            // 
            // bnt8
            // 
            this.bnt8.BorderColor = System.Drawing.Color.Transparent;
            this.bnt8.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt8.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.WinXp;
            this.bnt8.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt8.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt8.ButtonText = "2";
            this.bnt8.CornerRadius = 8;
            this.bnt8.EnterColor = System.Drawing.Color.Green;
            this.bnt8.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt8.ForeColor = System.Drawing.Color.Black;
            this.bnt8.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnt8.Grp = 2;
            this.bnt8.HotKey = "";
            this.bnt8.IsPay = "0";
            this.bnt8.Location = new System.Drawing.Point(106, 184);
            this.bnt8.Name = "bnt8";
            this.bnt8.Size = new System.Drawing.Size(75, 75);
            this.bnt8.TabIndex = 32;
            this.bnt8.TabStop = false;
            this.bnt8.Tag = "2";
            this.bnt8.Text = "8";
            this.bnt8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnt8.Click += new System.EventHandler(this.btnSender);
            // 
            // bnt7
            // 
            this.bnt7.BorderColor = System.Drawing.Color.Transparent;
            this.bnt7.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt7.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.WinXp;
            this.bnt7.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt7.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt7.ButtonText = "1";
            this.bnt7.CornerRadius = 8;
            this.bnt7.EnterColor = System.Drawing.Color.Green;
            this.bnt7.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt7.ForeColor = System.Drawing.Color.Black;
            this.bnt7.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt7.Grp = 2;
            this.bnt7.HotKey = "";
            this.bnt7.IsPay = "0";
            this.bnt7.Location = new System.Drawing.Point(23, 184);
            this.bnt7.Name = "bnt7";
            this.bnt7.Size = new System.Drawing.Size(75, 75);
            this.bnt7.TabIndex = 31;
            this.bnt7.TabStop = false;
            this.bnt7.Tag = "1";
            this.bnt7.Text = "7";
            this.bnt7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnt7.Click += new System.EventHandler(this.btnSender);
            // 
            // bnt6
            // 
            this.bnt6.BorderColor = System.Drawing.Color.Transparent;
            this.bnt6.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt6.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.WinXp;
            this.bnt6.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt6.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt6.ButtonText = "6";
            this.bnt6.CornerRadius = 8;
            this.bnt6.EnterColor = System.Drawing.Color.Green;
            this.bnt6.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt6.ForeColor = System.Drawing.Color.Black;
            this.bnt6.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnt6.Grp = 2;
            this.bnt6.HotKey = "";
            this.bnt6.IsPay = "0";
            this.bnt6.Location = new System.Drawing.Point(189, 97);
            this.bnt6.Name = "bnt6";
            this.bnt6.Size = new System.Drawing.Size(75, 75);
            this.bnt6.TabIndex = 30;
            this.bnt6.TabStop = false;
            this.bnt6.Tag = "6";
            this.bnt6.Text = "6";
            this.bnt6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnt6.Click += new System.EventHandler(this.btnSender);
            // 
            // bnt5
            // 
            this.bnt5.BorderColor = System.Drawing.Color.Transparent;
            this.bnt5.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt5.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.WinXp;
            this.bnt5.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt5.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt5.ButtonText = "5";
            this.bnt5.CornerRadius = 8;
            this.bnt5.EnterColor = System.Drawing.Color.Green;
            this.bnt5.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt5.ForeColor = System.Drawing.Color.Black;
            this.bnt5.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnt5.Grp = 2;
            this.bnt5.HotKey = "";
            this.bnt5.IsPay = "0";
            this.bnt5.Location = new System.Drawing.Point(106, 97);
            this.bnt5.Name = "bnt5";
            this.bnt5.Size = new System.Drawing.Size(75, 75);
            this.bnt5.TabIndex = 29;
            this.bnt5.TabStop = false;
            this.bnt5.Tag = "5";
            this.bnt5.Text = "5";
            this.bnt5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnt5.Click += new System.EventHandler(this.btnSender);
            // 
            // bnt4
            // 
            this.bnt4.BorderColor = System.Drawing.Color.Transparent;
            this.bnt4.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt4.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.WinXp;
            this.bnt4.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt4.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt4.ButtonText = "4";
            this.bnt4.CornerRadius = 8;
            this.bnt4.EnterColor = System.Drawing.Color.Green;
            this.bnt4.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt4.ForeColor = System.Drawing.Color.Black;
            this.bnt4.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnt4.Grp = 2;
            this.bnt4.HotKey = "";
            this.bnt4.IsPay = "0";
            this.bnt4.Location = new System.Drawing.Point(23, 97);
            this.bnt4.Name = "bnt4";
            this.bnt4.Size = new System.Drawing.Size(75, 75);
            this.bnt4.TabIndex = 28;
            this.bnt4.TabStop = false;
            this.bnt4.Tag = "4";
            this.bnt4.Text = "4";
            this.bnt4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnt4.Click += new System.EventHandler(this.btnSender);
            // 
            // bnt3
            // 
            this.bnt3.BorderColor = System.Drawing.Color.Transparent;
            this.bnt3.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt3.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.WinXp;
            this.bnt3.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt3.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt3.ButtonText = "9";
            this.bnt3.CornerRadius = 8;
            this.bnt3.EnterColor = System.Drawing.Color.Green;
            this.bnt3.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt3.ForeColor = System.Drawing.Color.Black;
            this.bnt3.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnt3.Grp = 2;
            this.bnt3.HotKey = "";
            this.bnt3.IsPay = "0";
            this.bnt3.Location = new System.Drawing.Point(189, 10);
            this.bnt3.Name = "bnt3";
            this.bnt3.Size = new System.Drawing.Size(75, 75);
            this.bnt3.TabIndex = 27;
            this.bnt3.TabStop = false;
            this.bnt3.Tag = "9";
            this.bnt3.Text = "3";
            this.bnt3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnt3.Click += new System.EventHandler(this.btnSender);
            // 
            // bnt2
            // 
            this.bnt2.BorderColor = System.Drawing.Color.Transparent;
            this.bnt2.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt2.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.WinXp;
            this.bnt2.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt2.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt2.ButtonText = "8";
            this.bnt2.CornerRadius = 8;
            this.bnt2.EnterColor = System.Drawing.Color.Green;
            this.bnt2.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt2.ForeColor = System.Drawing.Color.Black;
            this.bnt2.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnt2.Grp = 2;
            this.bnt2.HotKey = "";
            this.bnt2.IsPay = "0";
            this.bnt2.Location = new System.Drawing.Point(106, 10);
            this.bnt2.Name = "bnt2";
            this.bnt2.Size = new System.Drawing.Size(75, 75);
            this.bnt2.TabIndex = 26;
            this.bnt2.TabStop = false;
            this.bnt2.Tag = "8";
            this.bnt2.Text = "2";
            this.bnt2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnt2.Click += new System.EventHandler(this.btnSender);
            // 
            // bnt1
            // 
            this.bnt1.BorderColor = System.Drawing.Color.Transparent;
            this.bnt1.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt1.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.WinXp;
            this.bnt1.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt1.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt1.ButtonText = "7";
            this.bnt1.CornerRadius = 8;
            this.bnt1.EnterColor = System.Drawing.Color.Green;
            this.bnt1.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt1.ForeColor = System.Drawing.Color.Black;
            this.bnt1.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnt1.Grp = 2;
            this.bnt1.HotKey = "";
            this.bnt1.IsPay = "0";
            this.bnt1.Location = new System.Drawing.Point(23, 10);
            this.bnt1.Name = "bnt1";
            this.bnt1.Size = new System.Drawing.Size(75, 75);
            this.bnt1.TabIndex = 25;
            this.bnt1.TabStop = false;
            this.bnt1.Tag = "7";
            this.bnt1.Text = "1";
            this.bnt1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnt1.Click += new System.EventHandler(this.btnSender);
            // 
            // FrmRetuPay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(368, 541);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelLine3);
            this.Controls.Add(this.panelLine2);
            this.Controls.Add(this.panelLine1);
            this.Controls.Add(this.lblTitle);
            this.Name = "FrmRetuPay";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "使用返利金额";
            this.Activated += new System.EventHandler(this.FrmRetuPay_Activated);
            this.Load += new System.EventHandler(this.FrmRetuPay_Load);
            this.panelLine3.ResumeLayout(false);
            this.panelLine3.PerformLayout();
            this.panelLine6.ResumeLayout(false);
            this.panelLine6.PerformLayout();
            this.panelLine2.ResumeLayout(false);
            this.panelLine2.PerformLayout();
            this.panelLine5.ResumeLayout(false);
            this.panelLine5.PerformLayout();
            this.panelLine1.ResumeLayout(false);
            this.panelLine1.PerformLayout();
            this.panelLine4.ResumeLayout(false);
            this.panelLine4.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bntCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

       
    }
}
