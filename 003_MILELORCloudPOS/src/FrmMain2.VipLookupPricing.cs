/*
 * When a member is picked, the code stores the member record, shows the member's number, name,
 * stored balance and points, and then reprices every sale row for that member type. It logs the
 * balance before the purchase and sends the member details to the customer display. SetPricePrc
 * walks the sale grid and asks BizPrice for each row's price, using the total quantity of that
 * item. It applies the doubling and rounding settings, checks the price against purchase price and
 * lowest sale price, writes the results back to the row and recalculates totals. The settings
 * button opens a more-options dialog and then opens whichever child window was chosen.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Enums;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Utility;
using System;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        /// <summary>
        /// 获取会员
        /// </summary>
        private void frm_GetVipNo(vip_infoResult vipInfo)
        {
            try
            {
                // The field is assigned before the null check, so a null argument clears the
                // stored member but leaves the labels and prices as they were.
                this.vipInfo = vipInfo;
                if (vipInfo != null)
                {
                    lblVipNo.Text = vipInfo.vip_no;
                    lblVipName.Text = vipInfo.vip_name;
                    lblVipStore.Text = UtilityHandler.ToDecimal(vipInfo.spare_amt).ToString("0.00");
                    lblVipIntegral.Text = UtilityHandler.ToDecimal(vipInfo.vip_integral).ToString("0.00");
                    // isIntegral, vipNo and vipType must be set before SetPricePrc, because
                    // pricing reads these fields.
                    isIntegral = vipInfo.is_integral == "1" ? true : false;
                    vipNo = vipInfo.vip_no;
                    vipType = vipInfo.viptype_no;
                    SetPricePrc();
                    //记录会员购物消费前金额
                    BizLog.AddLog(new pos_log
                    {
                        oper_type = UtilityHandler.ToStringEx((int)LogTypeEnum.UpdateVip),
                        sheet_no = sheetNo,
                        oper_txt = "会员号：" + vipInfo.vip_no + ",消费前金额：" + vipInfo.spare_amt.ToString()
                    });

                    ShowDisplay.ShowDisVipInfo(vipInfo);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain2), ex);
            }
        }
        private void SetPricePrc()
        {
            //会员
            bi_item item = null;
            SalePriceRet saleType = null;
            decimal dQty = 0;
            decimal amt = 0;
            // This setting is read once for all rows; the value "2" rounds each row amount through
            // GetPosdecimal.
            string rudAmt = BizSystem.GetValue("IsMoneyRudPriceAmt", false);

            foreach (DataGridViewRow dr in dgvSaleDetail.Rows)
            {
                item = (bi_item)dr.Cells["bi_item"].Value;
                if (item == null) continue;
                // Rows whose amount is zero are skipped and keep their current price.
                if (UtilityHandler.ToDecimal(dr.Cells["sale_amt"].Value) == 0) continue;
                item.is_integral = item.integral_rate != 0 ? true : false;
                // The item object is reused across calls, so its base price is saved here and
                // restored after pricing.
                decimal old_sale_prc = item.sale_prc;
                //转优惠券取 value 的值
                if (item.item_flag == "03")
                {
                    // Rows with item_flag "03" take their base price from the grid's org_price
                    // instead of the item.
                    item.sale_prc = UtilityHandler.ToDecimal(dr.Cells["org_price"].Value);
                    old_sale_prc = UtilityHandler.ToDecimal(dr.Cells["org_price"].Value);
                }
                // Quantity-based prices see the combined quantity of every row holding this item,
                // not just this row's quantity.
                decimal morewqty = GetMoreQty(item);//同一商品的总数量

                decimal editPrice = 0;//会员价定义策略
                if (dr.Cells["EditPrice"].Value != null)
                {
                    editPrice = UtilityHandler.ToDecimal(dr.Cells["EditPrice"].Value);
                }
                saleType = BizPrice.GetSalePrice(item, item.unit_type, vipType, isIntegral, morewqty, vipInfo, editPrice);

                dQty = UtilityHandler.ToDecimal(dr.Cells["item_qty"].Value);
                // Items with itemcs_flag "1" use the price as the amount. Other items multiply:
                // price 5.00 with qty 3 gives 15.00.
                if (item.itemcs_flag == "1") amt = saleType.Price.Value;
                else amt = saleType.Price.Value * dQty;
                //itemcs_flag：是否电子称商品
                string douPrice = BizSystem.GetValue("eleIsDouPrice", false);
                // With eleIsDouPrice set to "1", a non-scale item with item_flag "01" has its
                // amount doubled, so 15.00 becomes 30.00.
                if (item.item_flag == "01" && douPrice == "1" && item.itemcs_flag != "1")
                {
                    amt = amt * 2;
                }
                if (rudAmt == "2")
                {
                    decimal posPrz = BizPrice.GetPosdecimal(amt);
                    if (posPrz != amt)
                    {
                        // The rounding difference is stored only when rounding changes the amount;
                        // otherwise round_amt is left untouched.
                        dr.Cells["round_amt"].Value = amt - posPrz;
                    }
                    amt = posPrz;
                }

                // Rows with zk_flag "0", and scale items whose price type is not "40", keep their
                // price and skip ChangeQty.
                if (!(item.zk_flag == "0" || (item.itemcs_flag == "1" && saleType.SaleType != "40")))
                {
                    // A row is rewritten only when the new price is lower than the shown price, or
                    // when isCancelVip is set.
                    if (saleType.Price.Value < UtilityHandler.ToDecimal(dr.Cells["sale_price"].Value) || isCancelVip)
                    {
                        decimal lowInPrice = 0;
                        int id = item.item_id;
                        ItemPrice info = BizPrice.GetInPrice(id);
                        if (item.unit_type == "A")
                        {
                            // Only unit types "A" and "B" get a purchase price to compare; any
                            // other unit type leaves it at 0.
                            lowInPrice = BizCommon.GetInPriceOfBranch("A", item.item_id, info.in_prc);
                        }
                        else if (item.unit_type == "B") //大单位进价
                        {
                            lowInPrice = BizCommon.GetInPriceOfBranch("B", item.item_id, info.big_inprc);
                        }
                        if (saleType.Price.Value < lowInPrice)
                        {
                            string lessinPrice = BizSystem.GetValue("lessinPrice", false);
                            // An empty setting or "0" blocks the sale, "2" asks the user, and
                            // other values allow it. Each return leaves the whole method, so later
                            // rows and the totals recalculation are skipped.
                            if (string.IsNullOrEmpty(lessinPrice) || lessinPrice == "0")
                            {
                                MessageBoxEx.Show("不能低于进价", "", false);
                                return;
                            }
                            if (lessinPrice == "2")
                            {
                                DialogResult dr2 = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                if (dr2 == DialogResult.No)
                                {
                                    return;
                                }
                            }
                        }

                        // The lowest sale price is stored per small unit and is scaled for big
                        // units: 2.00 with a unit_factor of 12 gives 24.00.
                        decimal old_lowsaleprc = 0;
                        if (item.unit_type == "A")
                            old_lowsaleprc = item.lowsale_prc;
                        else if (item.unit_type == "B")
                            old_lowsaleprc = item.lowsale_prc * item.unit_factor;

                        //销售价格低于最低销售价
                        if (saleType.Price.Value < old_lowsaleprc && old_lowsaleprc > 0)
                        {
                            MessageBoxEx.Show("不能低于最低售价", "", false);
                            return;
                        }

                        //更新商品的销售价格
                        dr.Cells["sale_price"].Value = saleType.Price.Value.ToString("0.00");
                        //计算销售金额
                        dr.Cells["sale_amt"].Value = BizCommon.FormatQty((amt));
                        // The price type returned by BizPrice is recorded on the row.
                        dr.Cells["SpecType"].Value = saleType.SaleType;
                    }

                    ChangeQty(item);
                }

                // The points flag from pricing replaces the value derived from integral_rate
                // above.
                item.is_integral = saleType.Is_integral;
                item.sale_prc = old_sale_prc;

                // For a row with a nonzero amount, the gift marker is removed. The memo is rebuilt
                // from the item's sale_memo, not from the grid text.
                if (amt != 0)
                {
                    if (UtilityHandler.ToStringEx(dr.Cells["memo"].Value).Contains("[赠送]"))
                        dr.Cells["memo"].Value = item.sale_memo.Replace("[赠送]", "");

                    if (UtilityHandler.ToStringEx(dr.Cells["item_name"].Value).Contains("[赠送]"))
                        dr.Cells["item_name"].Value = item.item_name;
                }

                dr.Cells["bi_item"].Value = item;
            }
            // Totals are recalculated once, after every row has been repriced.
            StatisTotal(false);//开关为false时按原先Qty数量统计
        }

        /// <summary>
        /// 设置电子秤
        /// </summary>
        private void btnSetup_Click(object sender, EventArgs e)
        {
            try
            {
                ChildrenFrm chFrm = ChildrenFrm.None; ;
                using (FrmMore2 frmMore = new FrmMore2())
                {
                    // Listening is switched off while the dialog is open.
                    isListen = false;
                    frmMore.TopMost = true;
                    frmMore.StartPosition = FormStartPosition.CenterScreen;
                    // The dialog's network-state request is routed to Manualnet, which returns the
                    // result of NetControl.
                    frmMore.ManualNetstate += new FrmMore2.ManualNetState(Manualnet);
                    if (frmMore.ShowDialog() == DialogResult.OK)
                    {
                        chFrm = frmMore.childrenfrm;
                        // The chosen child window is opened only when the dialog closes with OK.
                        ShowMoreFrm(chFrm);
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        /// <summary>
        /// 进入网络设置
        /// </summary>
        bool Manualnet()
        {
            return NetControl();
        }
    }
}
