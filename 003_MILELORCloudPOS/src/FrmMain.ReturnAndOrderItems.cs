/*
 * Loads the lines of an earlier sale as return lines, or the lines of a pick-up order as sale
 * lines, into the form's sale list, and clears member details on request. Both loaders copy the
 * member record into shared form fields and labels. They build one UserItem per detail line from
 * the catalog item overlaid with that line's values, append it to listUserItem, rebuild
 * pnlSaleDetail from the whole list after every line, and call StatisTotal. Return lines get
 * negative quantity and amount. Pick-up lines stay positive and may be checked against server
 * stock, which stops loading and resets the sale when stock is short.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Colund.POS.BLL;
using MILELOR.Utility;
using Timer = System.Windows.Forms.Timer;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        /// <summary>   
        /// 退货
        /// </summary>
        private void AddRetItem(List<pos_detail> lstDetails, vip_infoResult vip_info, List<pos_detail_pc> pcList)
        {
            // Any exception is only logged, and lines added before the failure stay in
            // listUserItem.
            try
            {
                // Hides the payment panel so the sale list is in view while lines load.
                if (this.panlPayDisplay.Visible) this.panlPayDisplay.Visible = false;

                // vipInfo is replaced even with null, but the labels below change only for a
                // non-null member, so with null they keep whatever they showed before.
                vipInfo = vip_info;
                if (vipInfo != null)
                {
                    // Only the string "1" enables points for the member; any other value disables
                    // them.
                    isIntegral = vipInfo.is_integral == "1" ? true : false;
                    vipType = vipInfo.viptype_no;
                    lblVipNo.Text = vipNo = vipInfo.vip_no;
                    // Missing points or balance are shown as "0.00".
                    lblvipIntegral.Text = (!vipInfo.vip_integral.HasValue) ? "0.00" : vipInfo.vip_integral.Value.ToString("0.00");
                    lblvipMoeny.Text = !vipInfo.spare_amt.HasValue ? "0.00" : vipInfo.spare_amt.Value.ToString("0.00");
                    lblVipName.Text = vipInfo.vip_name;
                    ShowDisplay.ShowDisVipInfo(vipInfo);
                }

                BizItemInfo bizItem = new BizItemInfo();
                foreach (pos_detail detail in lstDetails)
                {
                    // The catalog record is fetched per line by item id within SysPara.softid; its
                    // fields fill whatever the detail line does not overwrite below.
                    bi_item item = bizItem.GetItemInfo(SysPara.softid, detail.item_id.ToIntEx());
                    bi_item newItem = new bi_item();
                    newItem = item;
                    newItem.item_id = detail.item_id.ToIntEx();
                    newItem.item_name = detail.item_name;
                    newItem.item_barcode = detail.input_bar;
                    // The return line is priced at the price actually paid on the original sale,
                    // not the catalog price.
                    newItem.sale_prc = detail.real_prc.ToDecimal();
                    newItem.unit_no = detail.unit_no;
                    newItem.vip_prc = detail.vip_prc;
                    newItem.item_size = detail.item_size;
                    newItem.brand_no = detail.brand_no;
                    newItem.item_subno = detail.item_subno;
                    newItem.org_prc = detail.org_prc.ToDecimal();
                    // Quantity is forced negative whatever the stored sign: sub_qty 2 or -2 both
                    // become -2.
                    newItem.item_qty = -Math.Abs((detail.sub_qty.ToDecimal()));
                    // The return line counts for points only when the original line earned more
                    // than zero points.
                    newItem.is_integral = detail.vip_integral.ToDecimal() > 0.00M ? true : false;
                    paenEx = new UserItem(UserItem.Style.ColumnSix, newItem);
                    paenEx.sale_prc = newItem.sale_prc;
                    paenEx.is_integral = newItem.is_integral;
                    paenEx.item_qty = newItem.item_qty;

                    if (pcList != null && pcList.Count > 0)
                    {
                        // The batch is matched by the original line's sheet number and sort order;
                        // with no match pcNo becomes null.
                        var pc = pcList.Where(t => t.sheet_no == detail.sheet_no && t.sheet_sort == detail.sheet_sort).FirstOrDefault();
                        paenEx.pcNo = pc?.pc_no;
                    }
                    // Colour and cm fields are copied only when SysPara.Trade is Ktv.
                    if (SysPara.Trade == PosTrade.Ktv)
                    {
                        paenEx.colorId = detail.color_id;
                        paenEx.cmId = detail.cm_id;
                        paenEx.colorName = detail.color_name;
                        paenEx.cmName = detail.cm_name;
                    }

                    paenEx.unit = newItem.unit_no;
                    paenEx.org_prc = newItem.org_prc;
                    // The amount is forced negative like the quantity, e.g. real_amt 15.50 becomes
                    // -15.50.
                    paenEx.sale_amt = -Math.Abs((detail.real_amt.ToDecimal()));
                    paenEx.unit_type = detail.unit_type;
                    paenEx.ButtonLostColor = Color.FromArgb(242, 233, 230);
                    paenEx.ButtonGotColor = Color.FromArgb(250, 234, 200);

                    paenEx.Width = pnlSaleDetail.Width;
                    paenEx.Dock = DockStyle.Top;
                    paenEx.BorderType = DockStyle.Bottom;
                    // Clicking a line is handled by saleItem_Click.
                    paenEx.Click += new EventHandler(saleItem_Click);

                    listUserItem.Add(paenEx);
                    // The panel is emptied and refilled from the whole list on each added line, so
                    // numbering, check state and visibility are recomputed for every line.
                    pnlSaleDetail.Controls.Clear();


                    // For each i, the element at Count - i - 1 is numbered and added, so controls
                    // are added from the newest line back to the oldest.
                    for (int i = 0; i < listUserItem.Count; i++)
                    {
                        // Order counts from 1 for the oldest line: with three lines, i=0 gives
                        // element 2 the value 3 and i=2 gives element 0 the value 1.
                        listUserItem[(listUserItem.Count - i - 1)].Order = listUserItem.Count - i;
                        // Only the last element, the line just added, ends up checked; all others
                        // are unchecked.
                        if (listUserItem.Count - 1 == i)
                        {
                            listUserItem[i].Checked = true;
                        }
                        else
                        {
                            listUserItem[i].Checked = false;
                        }

                        //大于需要显示的数量
                        if ((listUserItem.Count - i) * paenEx.Height > pnlSaleDetail.Height)
                        {
                            // Element i is hidden when the lines from i to the end need more
                            // height than the panel: with height 40, panel 100 and 4 lines, i=0
                            // needs 160 and i=1 needs 120, so elements 0 and 1 are hidden and the
                            // two newest stay visible.
                            pnlPage.Visible = true;
                            listUserItem[i].Visible = false;
                        }
                        else
                        {
                            pnlPage.Visible = false;
                        }

                        pnlSaleDetail.Controls.Add(listUserItem[(listUserItem.Count - i - 1)]);
                    }


                    // Paging visibility is decided again from the total height, replacing what the
                    // last loop step set.
                    if (listUserItem.Count * paenEx.Height > pnlSaleDetail.Height)
                    {
                        pnlPage.Visible = true;
                    }
                    else
                    {
                        pnlPage.Visible = false;
                    }


                    // The status bar shows the name, barcode and two-decimal price of the line
                    // just added.
                    lblMsg.Text = string.Format("名称:【{0}】条码:【{1}】价格:￥:{2}", newItem.item_name, newItem.item_barcode, newItem.sale_prc.ToString("F2"));
                    StatisTotal();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged against FrmMain without telling the user, unlike the pick-up
                // loader.
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        /// <summary>   
        /// 商品提货
        /// </summary> 
        private void AddOrderItem(List<pos_detail> lstDetails, vip_infoResult vip_info, pos_masterorderResult master, List<pos_detail_pc> detailPcs)
        {
            try
            {
                if (this.panlPayDisplay.Visible) this.panlPayDisplay.Visible = false;

                // Set before any line loads; _master below keeps the order header on the form.
                isPickUpOrder = true;

                vipInfo = vip_info;
                _master = master;
                if (vipInfo != null)
                {
                    isIntegral = vipInfo.is_integral == "1" ? true : false;
                    vipType = vipInfo.viptype_no;
                    lblVipNo.Text = vipNo = vipInfo.vip_no;
                    lblvipIntegral.Text = (!vipInfo.vip_integral.HasValue) ? "0.00" : vipInfo.vip_integral.Value.ToString("0.00");
                    lblvipMoeny.Text = !vipInfo.spare_amt.HasValue ? "0.00" : vipInfo.spare_amt.Value.ToString("0.00");
                    lblVipName.Text = vipInfo.vip_name;
                    ShowDisplay.ShowDisVipInfo(vipInfo);
                }

                BizItemInfo bizItem = new BizItemInfo();
                foreach (var detail in lstDetails)
                {
                    var item = bizItem.GetItemInfo(SysPara.softid, detail.item_id.ToIntEx());
                    var newItem = new bi_item();
                    newItem = item;
                    newItem.item_id = detail.item_id.ToIntEx();
                    // Unlike a return line, the name and sub-number come from the catalog record,
                    // not the order line.
                    newItem.item_name = item.item_name;
                    newItem.item_barcode = detail.input_bar;
                    newItem.unit_no = detail.unit_no;
                    newItem.vip_prc = detail.vip_prc;
                    newItem.item_size = detail.item_size;
                    newItem.brand_no = detail.brand_no;
                    newItem.item_subno = item.item_subno;
                    newItem.org_prc = detail.org_prc.ToDecimal();
                    // Quantity is forced positive, e.g. -3 becomes 3.
                    newItem.item_qty = Math.Abs((detail.sub_qty.ToDecimal()));
                    // The line counts for points only when both the item and the member allow it;
                    // with no member, isIntegral keeps its earlier value.
                    newItem.is_integral = (item.is_integral && isIntegral);

                    paenEx = new UserItem(UserItem.Style.ColumnSix, newItem);
                    // The UserItem gets the order's real price, while newItem.sale_prc keeps the
                    // catalog price, which is what the status message at the end shows.
                    paenEx.sale_prc = detail.real_prc.ToDecimal();
                    paenEx.is_integral = newItem.is_integral;
                    paenEx.item_qty = newItem.item_qty;

                    if (SysPara.Trade == PosTrade.Ktv)
                    {
                        paenEx.colorId = detail.color_id;
                        paenEx.cmId = detail.cm_id;
                        paenEx.colorName = detail.color_name;
                        paenEx.cmName = detail.cm_name;
                    }

                    // Both settings are read for every line; if either is "1" the salesperson is
                    // stored per line, otherwise a single form-level saleMan is set and the last
                    // line with a salesperson wins.
                    string isMustInputToItem = BizSystem.GetValue("PosMustInputToItem", false);
                    string isMustInputItemNo = BizSystem.GetValue("PosMustInputItemNo", false);
                    if (!string.IsNullOrEmpty(detail.sale_man))
                    {
                        if ((isMustInputToItem == "1") || (isMustInputItemNo == "1"))
                        {
                            paenEx.SaleMan = detail.sale_man;
                            // The label shows this line's salesperson too, so after the loop it
                            // names the last such line's.
                            paenEx.SaleManName = lblSaleMan.Text = BizSysOper.GetSaleManName(detail.sale_man);
                        }
                        else
                        {
                            saleMan = detail.sale_man;
                            lblSaleMan.Text = BizSysOper.GetSaleManName(detail.sale_man);
                        }

                    }

                    paenEx.unit = newItem.unit_no;
                    paenEx.org_prc = newItem.org_prc;
                    paenEx.sale_amt = detail.real_amt.ToDecimal();
                    paenEx.unit_type = detail.unit_type;
                    paenEx.ButtonLostColor = Color.FromArgb(242, 233, 230);
                    paenEx.ButtonGotColor = Color.FromArgb(250, 234, 200);
                    paenEx.Width = pnlSaleDetail.Width;
                    paenEx.Dock = DockStyle.Top;
                    paenEx.BorderType = DockStyle.Bottom;
                    paenEx.Click += new EventHandler(saleItem_Click);
                    if (detailPcs != null && detailPcs.Any())
                    {
                        // The batch is looked up by the order's sheet and the line's order number,
                        // so each line gets its own batch.
                        var pc = detailPcs.FirstOrDefault(t => t.softid == master.softid && t.sheet_no == master.sheet_no && t.sheet_sort == detail.sheet_sort);
                        // With no matching batch the line has none; a match also sets production
                        // and expiry dates formatted as yyyy-MM-dd, and a value Convert.ToDateTime
                        // cannot parse throws into the catch below.
                        if (pc != null)
                        {
                            paenEx.pcNo = pc.pc_no;
                            paenEx.birthDate = Convert.ToDateTime(pc.birth_date).ToString("yyyy-MM-dd");
                            paenEx.validDate = Convert.ToDateTime(pc.valid_date).ToString("yyyy-MM-dd");
                        }
                    }

                    #region  检查库存

                    // realQty is the positive requested quantity.
                    var realQty = newItem.item_qty - 0;
                    decimal AvailableQty = 0.0M;
                    string isCheckStock = BizSystem.GetValue("IsCheckStock", false);
                    // Stock is checked only when IsCheckStock is "1", SysPara.Net is true and the
                    // item's stock_flag is "1".
                    if (isCheckStock == "1" && SysPara.Net)
                    {
                        if (item.stock_flag == "1")
                        {
                            BizStock bizStockEx = new BizStock();
                            var oResult = bizStockEx.GetSerStockNum(item.item_id.ToStringEx());
                            if (oResult.bResult)
                            {
                                AvailableQty = oResult.oResult.ToDecimal();
                                // E.g. 5 requested with 3 available fails, unless item_flag is
                                // "01", which lets the line through anyway.
                                if (realQty > AvailableQty)
                                {
                                    if (item.item_flag != "01")
                                    {
                                        MessageBoxEx.Show(item.item_name + "商品库存不足", "", false);
                                        // On a shortage the sale is reset and the method returns,
                                        // so later lines are never loaded.
                                        ResetSale();
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                // A failed stock lookup is treated like a shortage: message, reset
                                // and return.
                                MessageBoxEx.Show("库存无法获取，可能访问服务器错误", "", false);
                                ResetSale();
                                return;
                            }
                        }
                    }
                    #endregion  检查库存
                    // A line reaches the list only after passing the stock check.
                    listUserItem.Add(paenEx);
                    pnlSaleDetail.Controls.Clear();


                    for (int i = 0; i < listUserItem.Count; i++)
                    {
                        listUserItem[(listUserItem.Count - i - 1)].Order = listUserItem.Count - i;
                        if (listUserItem.Count - 1 == i)
                        {
                            listUserItem[i].Checked = true;
                        }
                        else
                        {
                            listUserItem[i].Checked = false;
                        }

                        //大于需要显示的数量
                        if ((listUserItem.Count - i) * paenEx.Height > pnlSaleDetail.Height)
                        {
                            pnlPage.Visible = true;
                            listUserItem[i].Visible = false;
                        }
                        else
                        {
                            pnlPage.Visible = false;
                        }

                        pnlSaleDetail.Controls.Add(listUserItem[(listUserItem.Count - i - 1)]);
                    }

                    if (listUserItem.Count * paenEx.Height > pnlSaleDetail.Height)
                    {
                        pnlPage.Visible = true;
                    }
                    else
                    {
                        pnlPage.Visible = false;
                    }

                    lblMsg.Text = string.Format("名称:【{0}】条码:【{1}】价格:￥:{2}", newItem.item_name, newItem.item_barcode, newItem.sale_prc.ToString("F2"));
                    StatisTotal();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
                // Unlike returns, the failure is also shown to the user with the exception
                // message, and the sale is reset.
                MessageBoxEx.Show("提货单加载失败:" + ex.Message, "", false);
                ResetSale();
            }
        }

        private void tmrKeybd_Tick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Gets a sheet number from BizCommon, keeps it in ydSheetNo and shows it on lblSheetNo
        /// through UtilityHandler.SetText.
        /// </summary>
        private void GetYDSheetNo()
        {
            ydSheetNo = BizCommon.GetYDSheetNo();
            UtilityHandler.SetText(lblSheetNo, ydSheetNo);
        }


        /// <summary>
        /// 取消会员信息
        /// </summary>
        private void CancelVipInfo()
        {
            // Nothing changes unless isCancelVip is true.
            if (isCancelVip)
            {
                vipInfo = null;
                isIntegral = false;
                vipType = string.Empty;
                lblVipNo.Text = vipNo = string.Empty;
                // The points label resets to "0", while the balance label uses "0.00".
                lblvipIntegral.Text = "0";
                lblvipMoeny.Text = "0.00";
                lblVipName.Text = string.Empty;
                // Prices are recomputed once the member is gone, and ShowDisplay is then passed
                // null so the customer display gets no member.
                this.SetPricePrc();

                //显示屏显示会员
                ShowDisplay.ShowDisVipInfo(null);
            }

        }
    }
}
