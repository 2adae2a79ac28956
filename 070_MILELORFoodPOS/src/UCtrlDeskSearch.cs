using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 桌台搜索：按台号或桌台名称查询桌台，回车、点击或双击所选行后经 EventResultDeskInfo 交回所选桌台。
    /// </summary>
    public partial class UCtrlDeskSearch : UserControl
    {
        private BizDesk bizDesk = new BizDesk();

        /// <summary>
        /// 返回所选桌台(取消时为 null)
        /// </summary>
        public event Action<bi_deskroom_statusParam> EventResultDeskInfo;

        public UCtrlDeskSearch()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 查询桌台
        /// </summary>
        public void doQuery(string sKey, bool islike)
        {
            List<bi_deskroom_statusParam> desks = bizDesk.GetDeskLst(sKey, islike);
            if (dgvDeskInfo.InvokeRequired)
                dgvDeskInfo.BeginInvoke(new ThreadStart(delegate { DataBind(desks); }));
            else
                DataBind(desks);
            if (desks == null || desks.Count == 0)
            {
                MessageBoxEx.Show("没有找到桌台");
            }
        }

        private void DataBind(List<bi_deskroom_statusParam> desks)
        {
            dgvDeskInfo.Rows.Clear();
            if (desks == null) return;
            foreach (bi_deskroom_statusParam desk in desks)
            {
                int i = dgvDeskInfo.Rows.Add(desk.dr_no, desk.dr_name, DeskStateName.GetDeskName(desk.desk_status), Utils.ToStringEx(desk.people_nums));
                dgvDeskInfo.Rows[i].Tag = desk;
            }
            if (dgvDeskInfo.Rows.Count > 0)
                dgvDeskInfo.CurrentCell = dgvDeskInfo[0, 0];
        }

        /// <summary>
        /// 选中桌台
        /// </summary>
        public void dgvDeskInfo_Click(object sender, EventArgs e)
        {
            if (dgvDeskInfo.Rows.Count <= 0 || dgvDeskInfo.CurrentCell == null) return;
            bi_deskroom_statusParam desk = (bi_deskroom_statusParam)dgvDeskInfo.Rows[dgvDeskInfo.CurrentCell.RowIndex].Tag;
            if (EventResultDeskInfo != null) EventResultDeskInfo(desk);
        }

        /// <summary>
        /// 回车键
        /// </summary>
        public void Key_Enter()
        {
            dgvDeskInfo_Click(null, null);
        }

        /// <summary>
        /// 方向键(到底后回到第一行)
        /// </summary>
        public void Key_Down()
        {
            if (dgvDeskInfo.Rows.Count <= 0) return;
            int index = dgvDeskInfo.CurrentCell == null ? -1 : dgvDeskInfo.CurrentCell.RowIndex;
            dgvDeskInfo.CurrentCell = dgvDeskInfo[0, index + 1 >= dgvDeskInfo.Rows.Count ? 0 : index + 1];
        }

        /// <summary>
        /// 方向键(到顶后回到最后一行)
        /// </summary>
        public void Key_Up()
        {
            if (dgvDeskInfo.Rows.Count <= 0) return;
            int index = dgvDeskInfo.CurrentCell == null ? 0 : dgvDeskInfo.CurrentCell.RowIndex;
            dgvDeskInfo.CurrentCell = dgvDeskInfo[0, index - 1 < 0 ? dgvDeskInfo.Rows.Count - 1 : index - 1];
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (EventResultDeskInfo != null) EventResultDeskInfo(null);
        }
    }
}
