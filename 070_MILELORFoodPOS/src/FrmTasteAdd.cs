using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.Base;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 手写做法：输入做法名称和加价，确定后经 ResultTaste 交回一条 taste_no 为 "-5" 的做法
    /// </summary>
    public class FrmTasteAdd : FormBase
    {
        private LabelEx lblName;
        private TextBoxEx txtName;
        private LabelEx lblRange;
        private TextBoxEx txtRange;
        private ButtonEx btnEnter;
        private ButtonEx btnEsc;

        /// <summary>
        /// 手写做法
        /// </summary>
        public event Action<bi_tasteParam> ResultTaste;

        public FrmTasteAdd()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblName = new LabelEx();
            txtName = new TextBoxEx();
            lblRange = new LabelEx();
            txtRange = new TextBoxEx();
            btnEnter = new ButtonEx();
            btnEsc = new ButtonEx();
            SuspendLayout();
            lblTitle.Text = "手写做法";
            lblName.Text = "做法";
            lblName.Location = new Point(30, 74);
            lblName.Size = new Size(60, 24);
            txtName.Font = new Font("微软雅黑", 12F);
            txtName.Location = new Point(96, 70);
            txtName.Size = new Size(180, 29);
            lblRange.Text = "加价";
            lblRange.Location = new Point(30, 116);
            lblRange.Size = new Size(60, 24);
            txtRange.Font = new Font("微软雅黑", 12F);
            txtRange.Location = new Point(96, 112);
            txtRange.Size = new Size(180, 29);
            txtRange.Text = "0";
            btnEnter.BtnStyle = ButtonEx.ButtonStyle.Default;
            btnEnter.ButtonText = "确定";
            btnEnter.Location = new Point(60, 160);
            btnEnter.Size = new Size(88, 43);
            btnEnter.Click += new EventHandler(btnEnter_Click);
            btnEsc.BtnStyle = ButtonEx.ButtonStyle.Default;
            btnEsc.ButtonText = "取消";
            btnEsc.Location = new Point(162, 160);
            btnEsc.Size = new Size(88, 43);
            btnEsc.Click += new EventHandler(btnEsc_Click);
            ClientSize = new Size(310, 220);
            Controls.Add(lblName);
            Controls.Add(txtName);
            Controls.Add(lblRange);
            Controls.Add(txtRange);
            Controls.Add(btnEnter);
            Controls.Add(btnEsc);
            Name = "FrmTasteAdd";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtName.Text.Trim()))
            {
                MessageBoxEx.Show("请输入做法");
                return;
            }
            bi_tasteParam taste = new bi_tasteParam();
            taste.taste_no = "-5";
            taste.taste_name = txtName.Text.Trim();
            taste.add_range = Utils.ToDecimal(txtRange.Text.Trim());
            if (ResultTaste != null) ResultTaste(taste);
            DialogResult = DialogResult.OK;
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
