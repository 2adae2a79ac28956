using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.Base;

namespace MILELOR.Food.POS.SalesBusiness
{
    /// <summary>
    /// 反结账前确认：列出本单的线上支付款，这些款项将以现金方式返还；确认为 OK，否则反结账中止
    /// </summary>
    public class FrmOnLinePay : FormBase
    {
        private LabelEx lblTip;
        private DataGridView dgvPay;
        private ButtonEx btnEnter;
        private ButtonEx btnEsc;
        private List<pos_pay> lstPay;
        private PosSaleParam possale;

        public FrmOnLinePay(List<pos_pay> pays, PosSaleParam _possale)
        {
            lstPay = pays ?? new List<pos_pay>();
            possale = _possale;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblTip = new LabelEx();
            dgvPay = new DataGridView();
            btnEnter = new ButtonEx();
            btnEsc = new ButtonEx();
            SuspendLayout();
            lblTitle.Text = "线上支付款返还确认";
            lblTip.ForeColor = Color.Red;
            lblTip.Location = new Point(12, 56);
            lblTip.Size = new Size(456, 24);
            dgvPay.AllowUserToAddRows = false;
            dgvPay.AllowUserToDeleteRows = false;
            dgvPay.ReadOnly = true;
            dgvPay.RowHeadersVisible = false;
            dgvPay.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvPay.Location = new Point(12, 84);
            dgvPay.Size = new Size(456, 220);
            dgvPay.Columns.Add("pay_way", "支付方式");
            dgvPay.Columns.Add("pay_amt", "金额");
            dgvPay.Columns.Add("trade_no", "交易号");
            btnEnter.BtnStyle = ButtonEx.ButtonStyle.Default;
            btnEnter.ButtonText = "确认";
            btnEnter.Location = new Point(140, 316);
            btnEnter.Size = new Size(88, 43);
            btnEnter.Click += new EventHandler(btnEnter_Click);
            btnEsc.BtnStyle = ButtonEx.ButtonStyle.Default;
            btnEsc.ButtonText = "取消";
            btnEsc.Location = new Point(252, 316);
            btnEsc.Size = new Size(88, 43);
            btnEsc.Click += new EventHandler(btnEsc_Click);
            ClientSize = new Size(480, 372);
            Controls.Add(lblTip);
            Controls.Add(dgvPay);
            Controls.Add(btnEnter);
            Controls.Add(btnEsc);
            Name = "FrmOnLinePay";
            StartPosition = FormStartPosition.CenterScreen;
            Load += new EventHandler(FrmOnLinePay_Load);
            ResumeLayout(false);
        }

        private void FrmOnLinePay_Load(object sender, EventArgs e)
        {
            decimal total = lstPay.Sum(x => x.pay_amt ?? 0);
            string sheetNo = possale != null && possale.master != null ? possale.master.sheet_no : string.Empty;
            lblTip.Text = string.Format("单号{0}的线上支付款共{1}元将以现金方式返还", sheetNo, total.ToString("0.00"));
            foreach (pos_pay pay in lstPay)
            {
                dgvPay.Rows.Add(pay.pay_way, (pay.pay_amt ?? 0).ToString("0.00"), pay.trade_no);
            }
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
