using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 营业外收支：按类型(pay_type "5" 收入，"4" 支出)列出收支项目，输入金额和备注后记一笔 pos_otherpay_flow
    /// </summary>
    public class FrmBalanceOfPay : FormBase
    {
        private LabelEx lblName;
        private ComboBox cmbPayName;
        private LabelEx lblAmt;
        private TextBoxEx txtAmt;
        private LabelEx lblMemo;
        private TextBoxEx txtMemo;
        private ButtonEx btnSave;
        private ButtonEx btnEsc;
        private string payType;
        private BizOtherPay bizOtherPay = new BizOtherPay();

        public FrmBalanceOfPay(string pay_type)
        {
            payType = pay_type;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblName = new LabelEx();
            cmbPayName = new ComboBox();
            lblAmt = new LabelEx();
            txtAmt = new TextBoxEx();
            lblMemo = new LabelEx();
            txtMemo = new TextBoxEx();
            btnSave = new ButtonEx();
            btnEsc = new ButtonEx();
            SuspendLayout();
            Text = payType == "5" ? "营业外收入" : "营业外支出";
            lblName.Text = "项目";
            lblName.Location = new Point(30, 70);
            lblName.Size = new Size(60, 24);
            cmbPayName.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPayName.Font = new Font("微软雅黑", 12F);
            cmbPayName.Location = new Point(96, 66);
            cmbPayName.Size = new Size(200, 29);
            lblAmt.Text = "金额";
            lblAmt.Location = new Point(30, 110);
            lblAmt.Size = new Size(60, 24);
            txtAmt.Font = new Font("微软雅黑", 12F);
            txtAmt.Location = new Point(96, 106);
            txtAmt.Size = new Size(200, 29);
            txtAmt.TextType = 9;
            lblMemo.Text = "备注";
            lblMemo.Location = new Point(30, 150);
            lblMemo.Size = new Size(60, 24);
            txtMemo.Font = new Font("微软雅黑", 12F);
            txtMemo.Location = new Point(96, 146);
            txtMemo.Size = new Size(200, 29);
            btnSave.BtnStyle = ButtonEx.ButtonStyle.Default;
            btnSave.ButtonText = "保存";
            btnSave.Location = new Point(70, 196);
            btnSave.Size = new Size(88, 43);
            btnSave.Click += new EventHandler(btnSave_Click);
            btnEsc.BtnStyle = ButtonEx.ButtonStyle.Default;
            btnEsc.ButtonText = "取消";
            btnEsc.Location = new Point(172, 196);
            btnEsc.Size = new Size(88, 43);
            btnEsc.Click += new EventHandler(btnEsc_Click);
            ClientSize = new Size(330, 256);
            Controls.Add(lblName);
            Controls.Add(cmbPayName);
            Controls.Add(lblAmt);
            Controls.Add(txtAmt);
            Controls.Add(lblMemo);
            Controls.Add(txtMemo);
            Controls.Add(btnSave);
            Controls.Add(btnEsc);
            Name = "FrmBalanceOfPay";
            StartPosition = FormStartPosition.CenterScreen;
            Load += new EventHandler(FrmBalanceOfPay_Load);
            ResumeLayout(false);
        }

        private void FrmBalanceOfPay_Load(object sender, EventArgs e)
        {
            PageQueryResult<pos_otherpay_flow> result = bizOtherPay.GetOtherPay(payType);
            if (!result.bResult)
            {
                MessageBoxEx.Show(this, result.errMsg);
                return;
            }
            if (result.LstResult == null) return;
            foreach (pos_otherpay_flow item in result.LstResult)
            {
                if (!cmbPayName.Items.Contains(item.pay_name)) cmbPayName.Items.Add(item.pay_name);
            }
            if (cmbPayName.Items.Count > 0) cmbPayName.SelectedIndex = 0;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            decimal amt = Utils.ToDecimal(txtAmt.Text.Trim());
            if (cmbPayName.SelectedItem == null)
            {
                MessageBoxEx.Show(this, "请选择项目");
                return;
            }
            if (amt <= 0)
            {
                MessageBoxEx.Show(this, "请输入金额");
                return;
            }
            pos_otherpay_flow flow = new pos_otherpay_flow();
            flow.deal_no = SysParam.DealNo;
            flow.oper_id = SysParam.operId;
            flow.oper_date = DateTime.Now;
            flow.pay_type = payType;
            flow.pay_amt = amt;
            flow.pay_name = cmbPayName.SelectedItem.ToString();
            flow.m_memo = txtMemo.Text.Trim();
            BizResult result = bizOtherPay.Insert(flow);
            if (!result.bResult)
            {
                MessageBoxEx.Show(this, "保存失败：" + result.errMsg);
                return;
            }
            MessageBoxEx.Show(this, "保存成功");
            DialogResult = DialogResult.OK;
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
