/*
 * Handles events of the main sale form: removing a sale line with the Delete key, sizing the
 * bottom panels, closing, hiding the button panel, opening the VIP dialog and the settings dialog,
 * and repricing sale lines. SetPricePrc walks every grid row and asks BizPrice.GetSalePrice for a
 * price using the shared vipData. It rounds the line amount, checks the price against cost and the
 * lowest sale price, and writes the results back into the row's cells. It then refreshes
 * quantities and totals. The handlers share form state such as isListen, isCancelVip, wList and
 * sheetNo.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : MILELOR.Cloud.POS.Pub.FrmBase
    {
        private void dgvSaleDetail_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                try
                {
                    if (dgvSaleDetail.Rows.Count > 0)
                    {
                        // Only rows whose flow_id is at least 1 can be deleted. The flow id is
                        // read from the current cell's row, and "AN" authorization is required
                        // first.
                        if (dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex].Cells["flow_id"].Value.ToIntEx() >= 1)
                        {
                            bool authorized = AuthOper.Authorized("AN", "", "");
                            if (!authorized)
                            {
                                return;
                            }
                            var cBi_item = (bi_item)dgvSaleDetail.SelectedRows[0].Cells["bi_item"].Value;
                            if (cBi_item == null)
                                return;
                            int flowid = dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex].Cells["flow_id"].Value.ToIntEx();
                            // The Contains check skips a missing key, so a flow id that has no
                            // wList entry is not an error.
                            if (wList.Keys.Contains(flowid)) wList.Remove(flowid);
                            // The log entry is written before the row is removed, while cBi_item
                            // is still available.
                            BizLog.AddLog(new pos_log()
                            {
                                oper_type = ((int)LogType.DeleteSaleDet).ToStringEx(),
                                sheet_no = sheetNo,
                                item_id = cBi_item.item_id,
                                oper_txt = "删除商品，条码为：" + cBi_item.item_barcode
                            });

                            dgvSaleDetail.Rows.Remove(dgvSaleDetail.SelectedRows[0]);
                            DJVideo.SendVideoMsg(LogType.DeleteSaleDet, "删除商品,货号(" + cBi_item.item_subno + ")", System.Windows.Forms.VisualStyles.HorizontalAlign.Center, 40);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is logged and swallowed, so a failed delete leaves the grid as
                    // it was. For example, SelectedRows[0] throws when no row is selected.
                    Log.Error(ex);
                }
            }
        }

        private void FrmMain2_Resize(object sender, EventArgs e)
        {
            try
            {
                // Each of the three panels gets a quarter of the form width, and integer division
                // drops the remainder. For example, a width of 1202 gives 300 each.
                this.pnlQnty.Width = this.pnlAmt.Width = this.pnllastOrder.Width = this.Width / 4;
            }
            catch (System.Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void pnlClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void pnlHide_Click(object sender, EventArgs e)
        {
            try
            {

                this.pnlButton.Visible = this.pnlButton.Enabled = false;
                // Adding two Size values adds their widths and their heights separately.
                pnlTitle.Size = this.panelLine11.Size + this.pnlTitle2.Size;

            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }

        }
        private void btnVip_Click(object sender, EventArgs e)
        {

            // "A6" authorization is required before any VIP action, including viewing.
            bool authorized = AuthOper.Authorized("A6", "", "");
            if (!authorized)
            {
                return;
            }
            var vip = vipData.VipInfo;
            // Presell and Exchange sales are blocked only when a VIP is already attached. Without
            // a VIP they go on to the dialog.
            if ((sellWay == MILELOR.Cloud.POS.Model.SellWay.Presell) && vip != null)
            {
                MessageBoxEx.Show("预订单已存在会员预付,不允许进行会员操作!");
                return;
            }
            else if ((sellWay == MILELOR.Cloud.POS.Model.SellWay.Exchange) && vip != null)
            {
                MessageBoxEx.Show("换购单已存在会员,不允许进行会员操作!");
                return;
            }
            using (var frm = new MILELOR.Cloud.POS.Pub.FrmVipInfo(vip))
            {
                // Listening is turned off before the modal dialog opens.
                isListen = false;
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.GetVipNo += new Action<MILELOR.Cloud.POS.Model.VipData>(frm_GetVipNo);
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // Only an OK result copies the dialog's cancel flag and calls CancelVipInfo.
                    isCancelVip = frm.isCancelVip;
                    CancelVipInfo();
                }
            }
        }
        private void SetPricePrc()
        {
            bi_item item = null;
            string roudtype = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);//0 钱正常四舍五入,1、按10方式抹零,2、按1方式抹零生成特价成交
            foreach (DataGridViewRow dgvRow in dgvSaleDetail.Rows)
            {
                item = (bi_item)dgvRow.Cells["bi_item"].Value;
                if (item == null)
                {
                    continue;
                }
                if (dgvRow.Cells[cs_sale_amt].Value.ToDecimal() == 0)
                {
                    continue;
                }
                item.is_integral = item.integral_rate != 0;
                // The original price is kept so that item.sale_prc can be restored after the
                // lookup. For item_flag "03" it is temporarily overwritten with org_price.
                decimal org_salePrc = item.sale_prc;

                if (item.item_flag == "03")
                {
                    item.sale_prc = dgvRow.Cells["org_price"].Value.ToDecimal();
                    org_salePrc = dgvRow.Cells["org_price"].Value.ToDecimal();
                }
                var qty = GetMoreQty(item);
                decimal editPrc;
                editPrc = 0;
                // When the cell is empty, editPrc stays 0 and is passed to GetSalePrice as 0.
                if (dgvRow.Cells["EditPrice"].Value != null)
                    editPrc = dgvRow.Cells["EditPrice"].Value.ToDecimal();
                var saleprice = BizPrice.GetSalePrice(item, item.unit_type, vipData, qty, editPrc);
                var cNum = dgvRow.Cells[cs_item_qty].Value.ToDecimal();
                decimal cSumPrice;
                // For itemcs_flag "1", the returned price is used as the line amount without
                // multiplying by quantity. For example, price 5 with quantity 3 gives 5 here, but
                // 15 for other items.
                if (item.itemcs_flag == "1")
                    cSumPrice = saleprice.Price.Value;
                else
                    cSumPrice = saleprice.Price.Value * cNum;
                string echo = BizSystem.GetValue(SysIds.eleIsDouPrice);
                // The amount is doubled only when the eleIsDouPrice setting is "1", item_flag is
                // "01" and itemcs_flag is not "1".
                if (item.item_flag == "01" && echo == "1" && item.itemcs_flag != "1")
                {
                    cSumPrice = cSumPrice * 2;
                }
                // In mode "2", round_amt gets the difference between the raw and the rounded
                // amount. It is written only when they differ, so an earlier value stays in the
                // cell otherwise.
                if (roudtype == "2")
                {
                    var roudPrc = MILELOR.Cloud.POS.BLL.BizPrice.GetPosdecimal(cSumPrice);
                    if (roudPrc != cSumPrice)
                    {
                        dgvRow.Cells["round_amt"].Value = cSumPrice - roudPrc;
                    }
                    cSumPrice = roudPrc;
                }
                // The empty branch leaves the price cells untouched when zk_flag is "0", or when
                // itemcs_flag is "1" and SaleType is not "40". The item is still restored and
                // written back below.
                if (item.zk_flag == "0" || (item.itemcs_flag == "1" && saleprice.SaleType != "40"))
                {

                }
                else
                {
                    // Cells are rewritten only when the new price is lower than the shown
                    // sale_price, or when the VIP cancel flag is set.
                    if (saleprice.Price.Value < dgvRow.Cells["sale_price"].Value.ToDecimal() || isCancelVip)
                    {
                        decimal minPrice = 0;
                        var i_item_id = item.item_id;
                        var iprice = MILELOR.Cloud.POS.BLL.BizPrice.GetInPrice(i_item_id);
                        // Unit types other than "A" and "B" leave minPrice at 0, so the cost check
                        // only stops negative prices.
                        if (item.unit_type == "A")
                        {
                            minPrice = MILELOR.Cloud.POS.BLL.BizCommon.GetInPriceOfBranch("A", item.item_id, iprice.in_prc);
                        }
                        else if (item.unit_type == "B")
                        {
                            minPrice = MILELOR.Cloud.POS.BLL.BizCommon.GetInPriceOfBranch("B", item.item_id, iprice.big_inprc);
                        }
                        if (saleprice.Price.Value < minPrice)
                        {
                            var lessinPrice = BizSystem.GetValue(SysIds.lessinPrice);
                            // An empty setting or "0" blocks the sale, "1" allows it silently, and
                            // "2" asks. Returning leaves the rows already processed updated and
                            // the later rows unpriced. It also skips ChangeQty and StatisTotal.
                            if (string.IsNullOrEmpty(lessinPrice) || lessinPrice == "0")
                            {
                                MessageBoxEx.Show("不能低于进价");
                                return;
                            }
                            else if (lessinPrice == "1")
                            {
                            }
                            else if (lessinPrice == "2")
                            {
                                var result1 = MessageBoxEx.Show(this, "低于进价销售,是否继续?",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                if (result1 == DialogResult.No)
                                {
                                    return;
                                }
                            }
                        }
                        decimal lowsaleprc;
                        lowsaleprc = 0;
                        // For big units the lowest price is scaled by unit_factor. For example,
                        // 2.00 with a factor of 12 gives 24.00. A lowest price of 0 turns this
                        // check off.
                        if (item.unit_type == "A") lowsaleprc = item.lowsale_prc;
                        else if (item.unit_type == "B") lowsaleprc = item.lowsale_prc * item.unit_factor;
                        if (saleprice.Price.Value < lowsaleprc && lowsaleprc > 0)
                        {
                            MessageBoxEx.Show("不能低于最低售价");
                            return;
                        }
                        dgvRow.Cells["sale_price"].Value = saleprice.Price.Value.ToString("0.00");
                        dgvRow.Cells[cs_sale_amt].Value = BizCommon.FormatQty(cSumPrice);
                        dgvRow.Cells[cs_spec_type].Value = saleprice.SaleType;
                    }
                }
                // The flag from the price result replaces the value set from integral_rate earlier
                // in the loop.
                item.is_integral = saleprice.Is_integral;
                item.sale_prc = org_salePrc;
                if (cSumPrice != 0)
                {
                    // When the amount is not zero, the give description is removed. The memo is
                    // rebuilt from item.item_memo, not from the cell text.
                    if (dgvRow.Cells[cs_pos_memo].Value.ToStringEx().Contains(cs_give_desc))
                        dgvRow.Cells[cs_pos_memo].Value = item.item_memo.Replace(cs_give_desc, "");
                    if (dgvRow.Cells[cs_item_name].Value.ToStringEx().Contains(cs_give_desc))
                        dgvRow.Cells[cs_item_name].Value = item.item_name;
                }
                dgvRow.Cells["bi_item"].Value = item;
            }
            // ChangeQty receives only the last non-null item visited in the loop.
            if (item != null)
            {
                ChangeQty(item);
            }
            StatisTotal(false);
        }

        #region 按钮点击

        private void btnSetup_Click(object sender, EventArgs e)
        {
            try
            {
                // NFC clearing and listening are turned off before the settings dialog opens.
                isClearNfc = false;
                using (var frm = new FrmMore2())
                {
                    isListen = false;
                    frm.TopMost = true;
                    frm.StartPosition = FormStartPosition.CenterScreen;

                    frm.ManualNetstate += Manualnet;
                    // After OK, the child form chosen in the dialog is opened through ShowMoreFrm.
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        var childform = frm.childrenfrm;
                        ShowMoreFrm(childform);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Gives NetControl's result to the dialog's ManualNetstate event.
        /// </summary>
        private bool Manualnet()
        {
            return NetControl();
        }

        #endregion 按钮点击
    }
}
