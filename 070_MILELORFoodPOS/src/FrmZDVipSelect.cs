/*
 * Shows a list of ZDVipInfo records in a read-only grid where one whole row can be selected at a
 * time, and lets the user pick one of them. The constructor stores the list, Load sets the column
 * widths and fills the grid through ShowData, and OK (the button or Enter) copies the chosen row's
 * list position into selListIndex and sets DialogResult to OK. Cancel or Escape just closes the
 * form.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.ShopMall;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Base;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MILELOR.Food.POS
{
    public partial class FrmZDVipSelect : FormBase
    {
        private List<ZDVipInfo> listObj;
        /// <summary>
        /// Stays 0 until OK is confirmed, so a caller should read it only after a DialogResult.OK
        /// result and use it to index its own list.
        /// </summary>
        public int selListIndex = 0;
        public FrmZDVipSelect(List<ZDVipInfo> _listObj)
        {
            listObj = _listObj;
            InitializeComponent();
        }

        private void btnEse_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmZDVipSelect_Load(object sender, EventArgs e)
        {
            // With a grid width of 542, W is 180, which gives widths of 160, 160 and 220, adding
            // up to 540.
            int W = dgvViplist.Width / 3;
            dgvViplist.Columns["colVipNo"].Width = W - 20;
            dgvViplist.Columns["colVipName"].Width = W - 20;
            dgvViplist.Columns["colVipMobile"].Width = W + 40;
            ShowData();
        }

        /// <summary>
        /// 显示会员列表
        /// </summary>
        private void ShowData()
        {
            dgvViplist.Rows.Clear();
            for (int i = 0; i < listObj.Count; i++)
            {
                dgvViplist.Rows.Add();
                // Storing i in the hidden ListIndex column lets btnOk_Click map the selected row
                // back to listObj without relying on the grid's row index.
                dgvViplist["ListIndex", dgvViplist.Rows.Count - 1].Value = i;
                dgvViplist["colVipNo", dgvViplist.Rows.Count - 1].Value = listObj[i].card_id;
                dgvViplist["colVipName", dgvViplist.Rows.Count - 1].Value = listObj[i].vip_name;
                dgvViplist["colVipMobile", dgvViplist.Rows.Count - 1].Value = listObj[i].vip_mobile;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            selListIndex = dgvViplist["ListIndex", dgvViplist.SelectedRows[0].Index].Value.ToIntEx();
            this.DialogResult = DialogResult.OK;
        }

        private void FrmZDVipSelect_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    btnOk_Click(sender, e);
                    break;
                case Keys.Escape:
                    btnEse_Click(sender, e);
                    break;
            }
        }

    }
}
