using System;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 暂存数量与备注: asked by FrmVipGoodsIn for each item added to the goods to store; OK hands
    /// the quantity (Qty) and the note (Memo) back.
    /// </summary>
    public partial class FrmVipGoodsInMemo : FrmBaseNew
    {
        /// <summary>
        /// 数量: the start value given, after OK the quantity entered
        /// </summary>
        public int Qty { get; private set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; private set; }

        public FrmVipGoodsInMemo(int qty, string memo)
        {
            InitializeComponent();
            Qty = qty;
            Memo = memo;
            txtQty.Text = qty.ToString();
            txtMemo.Text = memo;
        }

        private void FrmVipGoodsInMemo_Shown(object sender, EventArgs e)
        {
            txtQty.Focus();
            txtQty.SelectAll();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            int qty;
            if (!int.TryParse(txtQty.Text.Trim(), out qty) || qty <= 0)
            {
                MessageBoxEx.Show(this, "数量必须大于0！");
                txtQty.Focus();
                txtQty.SelectAll();
                return;
            }
            Qty = qty;
            Memo = txtMemo.Text.Trim();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
