using System;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 沽清查询：按品项编码或名称查看本店沽清(限量)品项的限量、已售和剩余数量。
    /// </summary>
    public partial class FrmItemNothing : MILELOR.Food.POS.Base.FormBase
    {
        private BizItemNothing bizItemNothing = new BizItemNothing();

        public FrmItemNothing()
        {
            InitializeComponent();
        }

        private void FrmItemNothing_Load(object sender, EventArgs e)
        {
            lblTitle.Text = "沽清查询";
            BindList();
        }

        private void BindList()
        {
            dgvItem.Rows.Clear();
            PageQueryResult<bi_itemnothingParam> result = bizItemNothing.GetList();
            if (!result.bResult || result.LstResult == null) return;
            string key = txtKey.Text.Trim();
            foreach (bi_itemnothingParam item in result.LstResult)
            {
                if (key.Length > 0 && Utils.ToStringEx(item.item_subno).IndexOf(key) < 0 && Utils.ToStringEx(item.item_name).IndexOf(key) < 0)
                    continue;
                dgvItem.Rows.Add(item.item_subno, item.item_name, item.item_size, item.unit_name,
                    Utils.ToDecimal(item.kq_qty).ToString("0.##"), Utils.ToDecimal(item.use_qty).ToString("0.##"), Utils.ToDecimal(item.odd_qty).ToString("0.##"));
            }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindList();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
