using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.Base;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 查到多个会员时选择其一：确定后 selListIndex 为所选会员在传入列表中的序号
    /// </summary>
    public class FrmVipSelect : FormBase
    {
        private DataGridView dgvVip;
        private ButtonEx btnEnter;
        private ButtonEx btnEsc;
        private List<vip_infoParam> lstVip;

        /// <summary>
        /// 所选会员的序号
        /// </summary>
        public int selListIndex = -1;

        public FrmVipSelect(List<vip_infoParam> list)
        {
            lstVip = list ?? new List<vip_infoParam>();
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            dgvVip = new DataGridView();
            btnEnter = new ButtonEx();
            btnEsc = new ButtonEx();
            SuspendLayout();
            lblTitle.Text = "选择会员";
            dgvVip.AllowUserToAddRows = false;
            dgvVip.AllowUserToDeleteRows = false;
            dgvVip.ReadOnly = true;
            dgvVip.RowHeadersVisible = false;
            dgvVip.MultiSelect = false;
            dgvVip.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvVip.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvVip.Location = new Point(12, 56);
            dgvVip.Size = new Size(456, 260);
            dgvVip.Columns.Add("vip_no", "会员编号");
            dgvVip.Columns.Add("vip_name", "会员姓名");
            dgvVip.Columns.Add("vip_mobile", "手机号码");
            dgvVip.CellDoubleClick += new DataGridViewCellEventHandler(dgvVip_CellDoubleClick);
            btnEnter.BtnStyle = ButtonEx.ButtonStyle.Default;
            btnEnter.ButtonText = "确定";
            btnEnter.Location = new Point(140, 328);
            btnEnter.Size = new Size(88, 43);
            btnEnter.Click += new EventHandler(btnEnter_Click);
            btnEsc.BtnStyle = ButtonEx.ButtonStyle.Default;
            btnEsc.ButtonText = "取消";
            btnEsc.Location = new Point(252, 328);
            btnEsc.Size = new Size(88, 43);
            btnEsc.Click += new EventHandler(btnEsc_Click);
            ClientSize = new Size(480, 384);
            Controls.Add(dgvVip);
            Controls.Add(btnEnter);
            Controls.Add(btnEsc);
            Name = "FrmVipSelect";
            Load += new EventHandler(FrmVipSelect_Load);
            ResumeLayout(false);
        }

        private void FrmVipSelect_Load(object sender, EventArgs e)
        {
            foreach (vip_infoParam vip in lstVip)
            {
                dgvVip.Rows.Add(vip.vip_no, vip.vip_name, string.IsNullOrEmpty(vip.vip_mobile) ? vip.vip_tel : vip.vip_mobile);
            }
        }

        private void dgvVip_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0) btnEnter_Click(sender, e);
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            if (dgvVip.CurrentRow == null) return;
            selListIndex = dgvVip.CurrentRow.Index;
            DialogResult = DialogResult.OK;
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
