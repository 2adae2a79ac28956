using System;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 称重商品录入：重量取自所设电子秤（称重面板 ucWegihtNew 读秤，读数变了就填入重量），也可录入；
    /// 确定时给出重量deckg、单价dprice和金额deAmt
    /// </summary>
    public partial class FrmScaleItem : Form
    {
        private bi_item item;
        /// <summary>
        /// 购物车中该商品已有的重量
        /// </summary>
        private decimal oldkg;

        /// <summary>
        /// 单价
        /// </summary>
        public decimal dprice = 0;
        /// <summary>
        /// 重量
        /// </summary>
        public decimal deckg = 0;
        /// <summary>
        /// 金额（重量×单价，两位小数）
        /// </summary>
        public decimal deAmt = 0;

        public FrmScaleItem(bi_item _item, decimal _dprice, decimal _oldkg)
        {
            InitializeComponent();
            item = _item;
            dprice = _dprice;
            oldkg = _oldkg;
            ucWegiht.lblWeight.TextChanged += delegate { txtWeight.Text = ucWegiht.lblWeight.Text; };
        }

        private void FrmScaleItem_Load(object sender, EventArgs e)
        {
            lblName.Text = item == null ? "" : item.item_name;
            lblOldKg.Text = "已称：" + oldkg.ToString("0.000");
            txtPrice.Text = dprice.ToString("0.00");
            ucWegiht.lblName.Text = lblName.Text;
            ucWegiht.lblPrice.Text = txtPrice.Text;
            txtWeight.Focus();
        }

        private void FrmScaleItem_FormClosed(object sender, FormClosedEventArgs e)
        {
            ucWegiht.FinishCom();
        }

        private void txt_TextChanged(object sender, EventArgs e)
        {
            lblAmt.Text = "金额：" + Math.Round(txtWeight.Text.ToDecimal() * txtPrice.Text.ToDecimal(), 2, MidpointRounding.AwayFromZero).ToString("0.00");
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            decimal kg = txtWeight.Text.ToDecimal();
            if (kg <= 0)
            {
                MessageBoxEx.Show(this, "重量不正确", "", false);
                txtWeight.Focus();
                return;
            }
            deckg = kg;
            dprice = txtPrice.Text.ToDecimal();
            deAmt = Math.Round(deckg * dprice, 2, MidpointRounding.AwayFromZero);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void FrmScaleItem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) btnOk_Click(sender, e);
            else if (e.KeyCode == Keys.Escape) btnCancel_Click(sender, e);
        }
    }
}
