using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 选择会员: when a query finds several members, lists them (card, name, mobile) and returns the
    /// one picked as selListIndex, the index in the list it was given, with DialogResult.OK.
    /// Double-click or Enter picks the current row; Escape or 取消 closes with nothing picked.
    /// </summary>
    public class FrmSelVipNo : FrmBaseNew
    {
        private DataGridView dgvVip;
        private Bntex btnOK;
        private Bntex btnEsc;
        private Panel pnlButtons;

        /// <summary>
        /// The picked member's index in the list given to the constructor; -1 until one is picked.
        /// </summary>
        public int selListIndex { get; private set; } = -1;

        public FrmSelVipNo(List<vip_infoResult> vipList)
        {
            InitializeComponent();
            this.Text = "选择会员";
            if (vipList != null)
            {
                foreach (vip_infoResult vip in vipList)
                {
                    this.dgvVip.Rows.Add(vip.vip_no, vip.vip_name, string.IsNullOrEmpty(vip.vip_mobile) ? vip.vip_tel : vip.vip_mobile);
                }
            }
        }

        private void InitializeComponent()
        {
            this.dgvVip = new DataGridView();
            this.btnOK = new Bntex();
            this.btnEsc = new Bntex();
            this.pnlButtons = new Panel();
            this.SuspendLayout();

            this.dgvVip.Dock = DockStyle.Fill;
            this.dgvVip.ReadOnly = true;
            this.dgvVip.AllowUserToAddRows = false;
            this.dgvVip.AllowUserToDeleteRows = false;
            this.dgvVip.RowHeadersVisible = false;
            this.dgvVip.MultiSelect = false;
            this.dgvVip.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvVip.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvVip.BackgroundColor = Color.White;
            this.dgvVip.RowTemplate.Height = 36;
            this.dgvVip.Columns.Add("colVipNo", "会员卡号");
            this.dgvVip.Columns.Add("colVipName", "姓名");
            this.dgvVip.Columns.Add("colVipMobile", "手机号");
            this.dgvVip.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) this.SelectRow(e.RowIndex); };

            this.btnOK.ButtonText = "确定";
            this.btnOK.Size = new Size(100, 40);
            this.btnOK.Location = new Point(290, 10);
            this.btnOK.Click += (s, e) => this.KeyEnter();
            this.btnEsc.ButtonText = "取消";
            this.btnEsc.Size = new Size(100, 40);
            this.btnEsc.Location = new Point(400, 10);
            this.btnEsc.Click += (s, e) => this.Close();

            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Height = 60;
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Controls.Add(this.btnEsc);

            this.ClientSize = new Size(520, 420);
            this.Controls.Add(this.dgvVip);
            this.Controls.Add(this.pnlButtons);
            this.dgvVip.BringToFront();
            this.KeyPreview = true;
            this.Name = "FrmSelVipNo";
            this.ResumeLayout(false);
        }

        protected override void KeyEnter()
        {
            if (this.dgvVip.CurrentRow != null)
                this.SelectRow(this.dgvVip.CurrentRow.Index);
        }

        private void SelectRow(int index)
        {
            this.selListIndex = index;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
