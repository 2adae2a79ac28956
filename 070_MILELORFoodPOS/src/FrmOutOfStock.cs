using System;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 品项沽清：列出本店的沽清(限量)品项；新增经 FrmAddItemNothing 选品项并输入限量，删除即取消沽清。
    /// </summary>
    public partial class FrmOutOfStock : MILELOR.Food.POS.Base.FormBase
    {
        private BizItemNothing bizItemNothing = new BizItemNothing();

        public FrmOutOfStock()
        {
            InitializeComponent();
        }

        private void FrmOutOfStock_Load(object sender, EventArgs e)
        {
            lblTitle.Text = "品项沽清";
            BindList();
        }

        private void BindList()
        {
            dgvItem.Rows.Clear();
            PageQueryResult<bi_itemnothingParam> result = bizItemNothing.GetList();
            if (!result.bResult || result.LstResult == null) return;
            foreach (bi_itemnothingParam item in result.LstResult)
            {
                int index = dgvItem.Rows.Add(item.item_subno, item.item_name, item.item_size, item.unit_name,
                    Utils.ToDecimal(item.kq_qty).ToString("0.##"), Utils.ToDecimal(item.use_qty).ToString("0.##"), Utils.ToDecimal(item.odd_qty).ToString("0.##"));
                dgvItem.Rows[index].Tag = item;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            FrmAddItemNothing frm = new FrmAddItemNothing();
            frm.ResultItem += new Action<bi_itemnothingParam>(frm_ResultItem);
            frm.ShowDialog();
            BindList();
        }

        private void frm_ResultItem(bi_itemnothingParam info)
        {
            BizResult result = bizItemNothing.Add(info);
            if (!result.bResult)
                MessageBoxEx.Show("沽清失败：" + result.errMsg);
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (dgvItem.SelectedRows.Count <= 0) return;
            bi_itemnothingParam info = (bi_itemnothingParam)dgvItem.SelectedRows[0].Tag;
            if (MessageBoxEx.ShowQuestion("确定取消品项(" + info.item_name + ")的沽清吗？") != DialogResult.OK) return;
            BizResult result = bizItemNothing.Delete(info);
            if (!result.bResult)
            {
                MessageBoxEx.Show("取消沽清失败：" + result.errMsg);
                return;
            }
            BindList();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
