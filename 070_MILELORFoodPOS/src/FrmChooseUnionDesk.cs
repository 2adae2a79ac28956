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
    /// 联台结账选桌：列出与本桌联台的桌台，勾选要一起结账的桌台，确定后合并到本桌的台次(UnionMoreDeskToOne)。
    /// </summary>
    public partial class FrmChooseUnionDesk : MILELOR.Food.POS.Base.FormBase
    {
        private bi_deskroom_statusParam deskInfo = null;
        private BizDesk bizDesk = new BizDesk();

        public FrmChooseUnionDesk(bi_deskroom_statusParam deskInfo)
        {
            InitializeComponent();
            this.deskInfo = deskInfo;
        }

        private void FrmChooseUnionDesk_Load(object sender, EventArgs e)
        {
            lblTitle.Text = "选择一起结账的桌台";
            List<bi_deskroom_statusParam> desks = null;
            try
            {
                desks = bizDesk.GetUnionDeskInfo(deskInfo);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmChooseUnionDesk), ex);
            }
            if (desks == null) return;
            foreach (bi_deskroom_statusParam desk in desks)
            {
                if (desk.dr_no == deskInfo.dr_no) continue;
                int index = dgvDesk.Rows.Add(false, desk.dr_no, desk.dr_name);
                dgvDesk.Rows[index].Tag = desk;
            }
        }

        private void dgvDesk_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            dgvDesk.Rows[e.RowIndex].Cells["colCheck"].Value = !Convert.ToBoolean(dgvDesk.Rows[e.RowIndex].Cells["colCheck"].Value);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            List<bi_deskroom_statusParam> target = new List<bi_deskroom_statusParam>();
            foreach (DataGridViewRow row in dgvDesk.Rows)
            {
                if (Convert.ToBoolean(row.Cells["colCheck"].Value))
                    target.Add((bi_deskroom_statusParam)row.Tag);
            }
            if (target.Count == 0)
            {
                MessageBoxEx.Show("请选择桌台");
                return;
            }
            BizResult result = bizDesk.UnionMoreDeskToOne(deskInfo, target);
            if (!result.bResult)
            {
                MessageBoxEx.Show("联台失败：" + result.errMsg);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
