/*
 * Implements the price-change action for the sale grid's current row. It refuses rows that used a
 * discount code, have no item, belong to a sheet with a userId, or whose item forbids price
 * changes. Otherwise it asks for a new price in a modal edit dialog and passes a value in range to
 * ChgPrice.
 */
using System;
using System.IO.Ports;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        #region 改价

        /// <summary>
        /// 改价
        /// </summary>
        private void ChgFrmPrice()
        {
            //改价前，判断当前有无参加联动改价的折扣
            string tmpBarcode = Utils.ToStringEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentRow.Index].Cells["zk_barcode"].Value, false);
            // The discount-code check runs first, before the item object is read from the row.
            if (Utils.ToStringEx(tmpBarcode, true) != "")
            {
                MessageBoxEx.Show(this, "已使用折扣码【" + tmpBarcode + "】的商品不能改价", "", false);
                return;
            }

            MILELOR.Cloud.POS.Model.bi_item bi = (MILELOR.Cloud.POS.Model.bi_item)this.dgvSaleDetail.Rows[this.dgvSaleDetail.CurrentRow.Index].Cells["bi_item"].Value;

            if (bi == null)
            {
                MessageBoxEx.Show("没有选择行", "", false);
                return;
            }
            // A non-blank userId marks the sheet as a 【我店】 order, so every row on it is locked.
            if (!string.IsNullOrWhiteSpace(userId))
            {
                MessageBoxEx.Show(this, "此单为【我店】订单，不允许改价！", "", false);
                return;
            }
            if (bi.chgprc_flag == "0")
            {
                MessageBoxEx.Show(this, "商品档案设置此商品不允许改价！", "", false);
                return;
            }
            using (MILELOR.Cloud.POS.Pub.FrmItemEdit _frm = new MILELOR.Cloud.POS.Pub.FrmItemEdit(OperType.改价, sheetNo, bi, ""))
            {
                // isListen is cleared before the dialog opens and is not set back anywhere in this
                // method.
                isListen = false;
                // Centres the dialog on this form, for example (1024/2 − 400/2) = 312 for a
                // 400-wide dialog on a 1024-wide form.
                Point p = new Point(this.Width / 2 - _frm.Width / 2, this.Height / 2 - _frm.Height / 2);
                _frm.Location = p;
                _frm.TopMost = true;
                _frm.StartPosition = FormStartPosition.Manual;
                if (_frm.ShowDialog() == DialogResult.Yes)
                {
                    decimal newPrice = Utils.ToDecimal(_frm.Result);
                    // Zero is accepted as a price; only negative values are rejected.
                    if (newPrice >= 0)
                    {
                        // Exactly 10000000 passes, while 10000000.01 is rejected and the barcode
                        // box is cleared.
                        if (newPrice > 10000000)
                        {
                            MessageBoxEx.Show(this, "不允许修改，修改销售价格大于1000万", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, false);
                            txtBarcode.Text = string.Empty;
                            return;
                        }
                        // Passes whether the dialog's own authorization step succeeded.
                        ChgPrice(newPrice, true, _frm.authA9Passed);
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "输入的价格不正确", "", false);
                    }
                }
            }
        }

        #endregion

    }
}
