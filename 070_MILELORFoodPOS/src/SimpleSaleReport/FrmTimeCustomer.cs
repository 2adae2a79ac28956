using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.SimpleSaleReport;
using MILELOR.Food.POS.BLL.SimpleSaleReport;
using MILELOR.Utility;

namespace MILELOR.Food.POS.SimpleSaleReport
{
    /// <summary>
    /// 时段客流分析：按所选日期段查询每小时的客流(人数)和金额(嵌在简易报表 FrmReportMain 中)
    /// </summary>
    public class FrmTimeCustomer : Form
    {
        private DateTimePicker dateStart;
        private DateTimePicker dateEnd;
        private ButtonEx btnQuery;
        private DataGridView dataGridView;
        private BizSimpleReport bizReport = new BizSimpleReport();

        public FrmTimeCustomer(int width, int height)
        {
            InitializeComponent();
            this.Width = width;
            this.Height = height;
        }

        private void InitializeComponent()
        {
            dateStart = new DateTimePicker();
            dateEnd = new DateTimePicker();
            btnQuery = new ButtonEx();
            dataGridView = new DataGridView();
            FlowLayoutPanel flowTop = new FlowLayoutPanel();
            SuspendLayout();
            dateStart.Format = DateTimePickerFormat.Short;
            dateStart.Value = DateTime.Now.Date;
            dateEnd.Format = DateTimePickerFormat.Short;
            dateEnd.Value = DateTime.Now.Date;
            btnQuery.BtnStyle = ButtonEx.ButtonStyle.Default;
            btnQuery.ButtonText = "查询";
            btnQuery.Size = new Size(88, 32);
            btnQuery.Click += new EventHandler(btnQuery_Click);
            flowTop.Dock = DockStyle.Top;
            flowTop.AutoSize = true;
            flowTop.Controls.Add(dateStart);
            flowTop.Controls.Add(dateEnd);
            flowTop.Controls.Add(btnQuery);
            dataGridView.AllowUserToAddRows = false;
            dataGridView.ReadOnly = true;
            dataGridView.RowHeadersVisible = false;
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView.Dock = DockStyle.Fill;
            Controls.Add(dataGridView);
            Controls.Add(flowTop);
            FormBorderStyle = FormBorderStyle.None;
            Name = "FrmTimeCustomer";
            Load += new EventHandler(btnQuery_Click);
            ResumeLayout(false);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            try
            {
                ReportModelAll model = new ReportModelAll();
                model.bizType = BizType.Online;
                model.Query_dateStart = dateStart.Value.Date;
                // 结束日期取所选日的次日零点，整天都在查询范围内
                model.Query_dateEnd = dateEnd.Value.Date.AddDays(1);
                model.QueryEnum = ReportQueryEnum.TimeCustomer;
                ReportModelAll report = bizReport.GetReportModelAll(model);
                List<ReportTimeCustomer> rows = report.LstReportTimeCustomer ?? new List<ReportTimeCustomer>();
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
