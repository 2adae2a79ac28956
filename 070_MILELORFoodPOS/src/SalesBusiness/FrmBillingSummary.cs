using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;

namespace MILELOR.Food.POS.SalesBusiness
{
    /// <summary>
    /// 账单汇总：所选营业日的历史账单按支付方式汇总(笔数、金额)，末行为合计(嵌在销售业务 FrmSalesBusiness 中)
    /// </summary>
    public class FrmBillingSummary : Form
    {
        private DateTimePicker dateOperTime;
        private ButtonEx btnQuery;
        private DataGridView dataGridView;
        private BizSale bizSale = new BizSale();

        public FrmBillingSummary(int width, int height)
        {
            InitializeComponent();
            this.Width = width;
            this.Height = height;
        }

        private void InitializeComponent()
        {
            dateOperTime = new DateTimePicker();
            btnQuery = new ButtonEx();
            dataGridView = new DataGridView();
            FlowLayoutPanel flowTop = new FlowLayoutPanel();
            SuspendLayout();
            dateOperTime.Format = DateTimePickerFormat.Short;
            dateOperTime.Value = DateTime.Now.Date;
            btnQuery.BtnStyle = ButtonEx.ButtonStyle.Default;
            btnQuery.ButtonText = "查询";
            btnQuery.Size = new Size(88, 32);
            btnQuery.Click += new EventHandler(btnQuery_Click);
            flowTop.Dock = DockStyle.Top;
            flowTop.AutoSize = true;
            flowTop.Controls.Add(dateOperTime);
            flowTop.Controls.Add(btnQuery);
            dataGridView.AllowUserToAddRows = false;
            dataGridView.ReadOnly = true;
            dataGridView.RowHeadersVisible = false;
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView.Dock = DockStyle.Fill;
            Controls.Add(dataGridView);
            Controls.Add(flowTop);
            FormBorderStyle = FormBorderStyle.None;
            Name = "FrmBillingSummary";
            ResumeLayout(false);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            try
            {
                PageQueryResult<PosSaleAll> result = bizSale.GetSale(dateOperTime.Value.Date);
                if (!result.bResult)
                {
                    MessageBoxEx.Show(this, "数据查询失败,错误原因：" + result.errMsg);
                    return;
                }
                if (result.LstResult == null || result.LstResult.Count == 0)
                {
                    dataGridView.DataSource = null;
                    return;
                }
                List<pos_pay> pays = (result.LstResult[0].ListposPays ?? new List<pos_pay>()).FindAll(x => x.pay_type == "01" || string.IsNullOrEmpty(x.pay_type));
                var rows = pays.GroupBy(x => x.pay_way)
                    .Select(g => new { 支付方式 = g.Key, 笔数 = g.Count(), 金额 = g.Sum(x => x.pay_amt ?? 0) })
                    .ToList();
                rows.Add(new { 支付方式 = "合计", 笔数 = pays.Count, 金额 = pays.Sum(x => x.pay_amt ?? 0) });
                dataGridView.DataSource = rows;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                MessageBoxEx.Show(this, "数据查询失败,错误原因：" + ex.Message);
            }
        }
    }
}
