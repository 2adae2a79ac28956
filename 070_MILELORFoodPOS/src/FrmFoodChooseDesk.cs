using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 宴席菜品分桌：列出本宴席(同一单号)的各桌台，勾选上菜的桌台；deskList 为所选桌台。
    /// isMoreCheck 为真时可多选，否则只选一桌。
    /// </summary>
    public partial class FrmFoodChooseDesk : MILELOR.Food.POS.Base.FormBase
    {
        private bool isMoreCheck = true;
        private BizDesk bizDesk = new BizDesk();

        /// <summary>
        /// 当前桌台
        /// </summary>
        public bi_deskroom_statusParam deskinfo = null;
        /// <summary>
        /// 要分桌的菜品
        /// </summary>
        public List<UserItemFood> list = null;
        /// <summary>
        /// 所选桌台
        /// </summary>
        public List<bi_deskroom_statusParam> deskList = new List<bi_deskroom_statusParam>();

        public FrmFoodChooseDesk(bool isMoreCheck)
        {
            InitializeComponent();
            this.isMoreCheck = isMoreCheck;
        }

        private void FrmFoodChooseDesk_Load(object sender, EventArgs e)
        {
            lblTitle.Text = "宴席菜品分桌";
            if (deskinfo == null) return;
            List<bi_deskroom_statusParam> desks = null;
            try
            {
                desks = bizDesk.GetUnionDeskInfo(deskinfo.sheet_no);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmFoodChooseDesk), ex);
            }
            if (desks == null || desks.Count == 0)
                desks = new List<bi_deskroom_statusParam>() { deskinfo };
            foreach (bi_deskroom_statusParam desk in desks)
            {
                int index = dgvDesk.Rows.Add(false, desk.dr_no, desk.dr_name);
                dgvDesk.Rows[index].Tag = desk;
            }
        }

        private void dgvDesk_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            bool check = !Convert.ToBoolean(dgvDesk.Rows[e.RowIndex].Cells["colCheck"].Value);
            if (check && !isMoreCheck)
            {
                foreach (DataGridViewRow row in dgvDesk.Rows)
                    row.Cells["colCheck"].Value = false;
            }
            dgvDesk.Rows[e.RowIndex].Cells["colCheck"].Value = check;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            deskList = new List<bi_deskroom_statusParam>();
            foreach (DataGridViewRow row in dgvDesk.Rows)
            {
                if (Convert.ToBoolean(row.Cells["colCheck"].Value))
                    deskList.Add((bi_deskroom_statusParam)row.Tag);
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
