// FrmVIpIntegralAmtRule (Cloud POS): picks the points-to-cash rule (积分抵现规则) for a member
// payment; opened by 064 FrmPayNew/FrmPay with the rules BizVipIntegralAmt.GetIntegralRule found,
// before FrmVIpIntegralAmtBL works out the points and amount. Written from its callers: on OK,
// Rule is the rule picked.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Pub
{
    public class FrmVIpIntegralAmtRule : FrmBase
    {
        /// <summary>选中的积分抵现规则</summary>
        public vip_integralamt Rule { get; set; }

        private List<vip_integralamt> rules;
        private DataGridView dgvRule;
        private Button btnOk;
        private Button btnCancel;

        public FrmVIpIntegralAmtRule(List<vip_integralamt> lst)
        {
            InitializeComponent();
            rules = lst ?? new List<vip_integralamt>();
            foreach (vip_integralamt r in rules)
            {
                dgvRule.Rows.Add(r.rule_id, r.set_integral.ToString("0.##"), r.set_amt.ToString("0.00"), r.low_amt.ToString("0.00"), r.memo);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (dgvRule.CurrentRow == null || dgvRule.CurrentRow.Index < 0 || dgvRule.CurrentRow.Index >= rules.Count)
            {
                MessageBoxEx.Show(this, "请选择积分抵现规则！", "", false);
                return;
            }
            Rule = rules[dgvRule.CurrentRow.Index];
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void KeyEsc()
        {
            btnCancel_Click(null, null);
        }

        private void InitializeComponent()
        {
            this.dgvRule = new DataGridView();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRule)).BeginInit();
            this.SuspendLayout();
            this.dgvRule.AllowUserToAddRows = false;
            this.dgvRule.AllowUserToDeleteRows = false;
            this.dgvRule.ReadOnly = true;
            this.dgvRule.RowHeadersVisible = false;
            this.dgvRule.MultiSelect = false;
            this.dgvRule.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvRule.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvRule.Columns.Add("rule_id", "规则编号");
            this.dgvRule.Columns.Add("set_integral", "扣减积分");
            this.dgvRule.Columns.Add("set_amt", "抵现金额");
            this.dgvRule.Columns.Add("low_amt", "最低消费");
            this.dgvRule.Columns.Add("memo", "备注");
            this.dgvRule.Location = new Point(10, 10);
            this.dgvRule.Size = new Size(480, 220);
            this.dgvRule.CellDoubleClick += (s, e) => btnOk_Click(s, e);
            this.btnOk.Location = new Point(140, 240);
            this.btnOk.Size = new Size(100, 35);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Location = new Point(260, 240);
            this.btnCancel.Size = new Size(100, 35);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOk;
            this.ClientSize = new Size(500, 290);
            this.Controls.Add(this.dgvRule);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmVIpIntegralAmtRule";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "积分抵现规则";
            ((System.ComponentModel.ISupportInitialize)(this.dgvRule)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
