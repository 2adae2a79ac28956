using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.Base;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 选择日期：确定后 sDateTime 为所选日期("yyyy-MM-dd")
    /// </summary>
    public class FrmDate : FormBase
    {
        private DateTimePickerEx dtpDate;
        private ButtonEx btnEnter;
        private ButtonEx btnEsc;

        /// <summary>
        /// 所选日期
        /// </summary>
        public string sDateTime = string.Empty;

        public FrmDate()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            dtpDate = new DateTimePickerEx();
            btnEnter = new ButtonEx();
            btnEsc = new ButtonEx();
            SuspendLayout();
            lblTitle.Text = "选择日期";
            dtpDate.Format = DateTimePickerFormat.Short;
            dtpDate.Font = new Font("微软雅黑", 12F);
            dtpDate.Location = new Point(60, 70);
            dtpDate.Size = new Size(190, 29);
            dtpDate.Value = DateTime.Now;
            btnEnter.BtnStyle = ButtonEx.ButtonStyle.Default;
            btnEnter.ButtonText = "确定";
            btnEnter.Location = new Point(60, 130);
            btnEnter.Size = new Size(88, 43);
            btnEnter.Click += new EventHandler(btnEnter_Click);
            btnEsc.BtnStyle = ButtonEx.ButtonStyle.Default;
            btnEsc.ButtonText = "取消";
            btnEsc.Location = new Point(162, 130);
            btnEsc.Size = new Size(88, 43);
            btnEsc.Click += new EventHandler(btnEsc_Click);
            ClientSize = new Size(310, 200);
            Controls.Add(dtpDate);
            Controls.Add(btnEnter);
            Controls.Add(btnEsc);
            Name = "FrmDate";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            sDateTime = dtpDate.Value.ToString("yyyy-MM-dd");
            DialogResult = DialogResult.OK;
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
