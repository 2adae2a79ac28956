/*
 * Loads detail lines from an existing order, a batch order or a return into the sale card as
 * UserItemNew rows. For each pos_detail, all three public methods look up the item, copy the
 * detail's fields onto it, build a row control, append it to listUserItem and rebuild
 * pnlSaleDetail. The rebuild numbers the rows, checks the newest row and hides the oldest rows
 * that do not fit, which turns on the pager panel. Every added line triggers StatisTotal and the
 * StateMsg event. AddOrderItem can also stop the whole batch on a stock shortage, and AddSaleItem
 * skips lines rejected by FrmCommon.CheckItemQty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model.Static;
using System.Data;

namespace MILELOR.Cloud.POS.Pub.DrawControl
{
    public partial class USaleCard : UserControl
    {
        /// <summary>
        /// 扫描条码商品增加
        /// </summary>
        /// <param name="lstDetails"></param>
        /// <param name="vip_info"></param>
        public void AddOrderItem(List<pos_detail> lstDetails, vip_infoResult vip_info, pos_masterorderResult master)
        {
            // Any exception is logged, shown to the user and the sale is reset, so a batch is not
            // left half loaded.
            try
            {
                // The VIP record is kept on the control before the loop because the price lookup
                // below reads vipInfo for every line.
                vipInfo = vip_info;
                Font fntText = new Font("微软雅黑", 12, FontStyle.Regular);
                Font fntText2 = new Font("黑体", 11, FontStyle.Regular);
                Font fntText3 = new Font("黑体", 11, FontStyle.Bold);
                Font fntText4 = new Font("黑体", 11, FontStyle.Regular);
                Font fntText5 = new Font("黑体", 9, FontStyle.Regular);

                // Widths above 800 get the 12/11/9-point set and narrower screens get the
                // 7/6-point set; the first assignments are replaced in either branch.
                if (SW > 800)
                {
                    fntText = new Font("微软雅黑", 12, FontStyle.Regular);
                    fntText2 = new Font("黑体", 11, FontStyle.Regular);
                    fntText3 = new Font("黑体", 11, FontStyle.Bold);
                    fntText4 = new Font("黑体", 11, FontStyle.Regular);
                    fntText5 = new Font("黑体", 9, FontStyle.Regular);
                }
                else
                {
                    fntText = new Font("微软雅黑", 7, FontStyle.Regular);
                    fntText2 = new Font("黑体", 7, FontStyle.Regular);
                    fntText3 = new Font("黑体", 7, FontStyle.Bold);
                    fntText4 = new Font("黑体", 7, FontStyle.Regular);
                    fntText5 = new Font("黑体", 6, FontStyle.Regular);
                }
                BizItemInfo bizItem = new BizItemInfo();

                // Each detail becomes one row. A stock failure returns from the method, so details
                // after it are never added.
                foreach (pos_detail dt in lstDetails)
                {
                    bi_item itemi = bizItem.GetItemInfo(SysPara.softid, Utils.ToIntEx(dt.item_id));
                        bi_item bitem = new bi_item();
                        // After this assignment bitem and itemi are the same object, so every
                        // field written on bitem below is also what later reads of itemi
                        // (stock_flag, item_flag, cs_flag) see.
                        bitem = itemi;
                        bitem.item_id = Utils.ToIntEx(dt.item_id);
                        // The price is resolved against this card's sheet number, VIP type,
                        // integral mode and the stored VIP record; only its limit fields are used
                        // in this method.
                        SalePriceRet priceRet = BizPrice.GetSalePrice(bitem, this.sheetNo, dt.unit_type, this.vipType, this.isIntegral, 0, vipInfo, 0
                            , false);
                        // A limit of type 1 with a positive quantity marks the item as having a
                        // spec, but only when the detail carries a spec sheet.
                        if((priceRet.Limit_Qty>0)&&(priceRet.Limit_Type == 1))
                        {
                            if(!string.IsNullOrEmpty(dt.spec_sheet))
                            {
                                bitem.haveSpec = true;
                            }
                        }
                        // is_itemcs "2" marks a special-price package line: the name gets a prefix
                        // here and the row's itemcs_flag is set to "1" after the control is built.
                        if (dt.is_itemcs=="2")
                        {
                            bitem.item_name = "[特价打包]" + itemi.item_name;
                        }
                        else
                        {
                            bitem.item_name = itemi.item_name;
                        }

                        bitem.item_barcode = dt.input_bar;
                        bitem.unit_no = dt.unit_no;
                        bitem.vip_prc = dt.vip_prc;
                        bitem.item_size = dt.item_size;
                        bitem.brand_no = dt.brand_no;
                        bitem.add_pri = Utils.ToStringEx(dt.add_amt, false);
                        bitem.item_subno = itemi.item_subno;
                        bitem.org_prc = Utils.ToDecimal(dt.org_prc);
                        // The quantity is made positive, so a detail with sub_qty -2 loads as 2 on
                        // this sale path.
                        bitem.item_qty = Math.Abs(Utils.ToDecimal(dt.sub_qty));
                        // A line earns points only when the item itself allows points and the card
                        // is in integral mode; either one failing gives "0".
                        bitem.is_integral = itemi.is_integral == "1" && this.isIntegral ? "1" : "0";

                        // paenEx always holds the row being built; the layout code below reads its
                        // Height for every row, and every row gets the same height.
                        this.paenEx = new UserItemNew(UserItemNew.Style.OrderStyle, bitem, null);

                        if(dt.is_itemcs=="2")
                        {
                            paenEx.itemInfo.itemcs_flag = "1";
                        }
                        // Quantity changes on the row are routed back to this card's AddQty and
                        // SubQty handlers.
                        this.paenEx.AddQty += new Action<UserItemNew, decimal>(AddQty);
                        this.paenEx.SubQty += new Action<UserItemNew, decimal>(SubQty);
                        this.paenEx.sale_prc = Utils.ToDecimal(dt.real_prc);
                        // The row height scales with screen height at 120 per 1080; for example,
                        // SH 1080 gives 120.
                        this.paenEx.Height = SH * 120 / 1080;
                        this.paenEx.is_integral = bitem.is_integral;
                        this.paenEx.item_qty = bitem.item_qty;
                        // Colour and size fields are copied only in FFMODE trade.
                        if (SysPara.Trade == PosTrade.FFMODE)
                        {
                            this.paenEx.colorId = dt.color_id;
                            this.paenEx.cmId = dt.cm_id;
                            this.paenEx.colorName = dt.color_name;
                            this.paenEx.cmName = dt.cm_name;
                        }

                        // Both salesperson settings are read again for each detail, not once per
                        // batch.
                        string dataAuthLogin = BizSystem.GetValue(SysIds.PosMustInputToItem, false);
                        string dataAuth = BizSystem.GetValue(SysIds.PosMustInputItemNo, false);
                        // If either setting is "1", the salesperson is kept on the row and SaleMan
                        // receives the name. Otherwise the code goes to MainSaleMan and SaleMan
                        // still receives the looked-up name. A detail with no sale_man raises
                        // neither event.
                        if (!string.IsNullOrEmpty(dt.sale_man))
                        {
                            if (dataAuthLogin == "1" || dataAuth == "1")
                            {
                                this.paenEx.SaleMan = dt.sale_man;
                                this.paenEx.SaleManName = BizSysOper.GetSaleManName(dt.sale_man);
                                if (SaleMan != null)
                                   SaleMan(paenEx.SaleManName);
                            }
                            else
                            {
                                if (MainSaleMan != null)
                                    MainSaleMan(dt.sale_man);
                                if (SaleMan != null)
                                    SaleMan(BizSysOper.GetSaleManName(dt.sale_man));
                            }
                        }
                        this.paenEx.SpecSheet = dt.spec_sheet;
                        this.paenEx.SpecType = dt.spec_type;
                        this.paenEx.unit = bitem.unit_no;
                        this.paenEx.org_prc = Utils.ToDecimal(bitem.org_prc);
                        this.paenEx.sale_amt = Utils.ToDecimal(dt.real_amt);
                        this.paenEx.add_amt = Utils.ToDecimal(dt.add_amt);
                        this.paenEx.sale_memo = dt.sale_memo;
                        this.paenEx.unit_type = dt.unit_type;

                        this.paenEx.ButtonGotColor = Color.FromArgb(250, 234, 200);
                        this.paenEx.ButtonLostColor = Color.White;
                        this.paenEx.BackColor = Color.White;
                        this.paenEx.Width = this.pnlSaleDetail.Width;
                        this.paenEx.Dock = DockStyle.Top;
                        this.paenEx.BorderType = DockStyle.Bottom;
                        this.paenEx.Click += new EventHandler(saleItem_Click);
                        // Stock is compared in base units. With unit_type "B", 2 packs with
                        // unit_factor 12 are checked as 24.
                        decimal itemqty = bitem.item_qty;
                        if (dt.unit_type == "B") itemqty = bitem.item_qty * bitem.unit_factor;
                        decimal stookQty = 0;
                        // Stock is checked only when the setting is "1", the terminal is online
                        // and the item is stock-managed; otherwise the line is added without a
                        // check.
                        string isCheckStock = BizSystem.GetValue(SysIds.IsCheckStock, false);
                        if (isCheckStock == "1" && SysPara.Net)
                        {
                            if (itemi.stock_flag == "1")
                            {
                                BizStock stock = new BizStock();
                                Result result = stock.GetSerStockNum(Utils.ToStringEx(itemi.item_id, false));
                                if (result.bResult)
                                {
                                    stookQty = Utils.ToDecimal(result.oResult);
                                    // Items with item_flag "01" or cs_flag "05" are fetched but
                                    // never compared against stock.
                                    if(itemi.item_flag != "01" && itemi.cs_flag != "05" )
                                    {

                                        // With stock 20 and a required quantity of 24, the user is
                                        // told, ResetSale(0) is raised and the method returns
                                        // before this row is added.
                                        if (itemqty > stookQty)
                                        {
                                            MessageBoxEx.Show(itemi.item_name+"商品库存不足", "", false);
                                            if (ResetSale != null)
                                                ResetSale(0);
                                            return;
                                        }
                                    }
                                }
                                else
                                {
                                    // A failed stock query is treated like a shortage: message,
                                    // reset and return.
                                    MessageBoxEx.Show("库存无法获取，可能访问服务器错误", "", false);
                                    if (ResetSale != null)
                                        ResetSale(0);
                                    return;
                                }
                            }
                        }
                        // The whole panel is rebuilt from listUserItem each time a row is added,
                        // so the cost grows with the number of rows already loaded.
                        this.listUserItem.Add(paenEx);
                        this.pnlSaleDetail.Controls.Clear();
                        // Index j receives Order j+1 (with three rows, index 0 gets 1 and index 2
                        // gets 3). Only the last index, the newest row, ends up Checked.
                        for (int i = 0; i < this.listUserItem.Count; i++)
                        {
                            this.listUserItem[this.listUserItem.Count - i - 1].Order = this.listUserItem.Count - i;
                            if (this.listUserItem.Count - 1 == i)
                            {
                                this.listUserItem[i].Checked = true;
                            }
                            else
                            {
                                this.listUserItem[i].Checked = false;
                            }
                            // With height 120 and a 400-high panel holding 5 rows, i=0 gives 600
                            // and i=1 gives 480, so rows 0 and 1 are hidden; i=2 gives 360, so the
                            // three newest rows stay.
                            if ((this.listUserItem.Count - i) * this.paenEx.Height > this.pnlSaleDetail.Height)
                            {
                                this.pnlPage.Visible = true;
                                this.listUserItem[i].Visible = false;
                            }
                            else
                            {
                                this.pnlPage.Visible = false;
                            }
                            this.pnlSaleDetail.Controls.Add(this.listUserItem[this.listUserItem.Count - i - 1]);
                        }

                        // The pager visibility set inside the loop is overwritten here by the
                        // total height test; for example, 4 rows of 120 exceed a 400 panel, so the
                        // pager is shown.
                        if (this.listUserItem.Count * this.paenEx.Height > this.pnlSaleDetail.Height)
                        {
                            this.pnlPage.Visible = true;
                        }
                        else
                        {
                            this.pnlPage.Visible = false;
                        }
                        if (this.StateMsg != null)
                        {
                            // The price in the status text is bitem.sale_prc, which this method
                            // takes from the looked-up item, not from the detail's real_prc that
                            // was put on the row.
                            this.StateMsg(string.Format("名称:【{0}】条码:【{1}】价格:￥:{2}", bitem.item_name, bitem.item_barcode,bitem.sale_prc.ToString("F2")));
                        }
                        // Totals are refreshed after each added line, not once at the end of the
                        // batch.
                        StatisTotal(true);
                        string poisonflag = bitem.poison_flag;
                        // A null or empty flag becomes "0". A blank flag is trimmed to "" and the
                        // next line also turns it into "0", so only a real non-zero flag counts.
                        poisonflag = string.IsNullOrEmpty(poisonflag) ? "0" : poisonflag.Trim();
                        if (poisonflag == "") poisonflag = "0";
                        // poisonQty is incremented only on barcode returns in Poison trade mode,
                        // and only after the line has been added and totals refreshed.
                        if (this.sellWay == SellWay.BackBarCode && SysPara.Trade == PosTrade.Poison
                            && poisonflag != "0") poisonQty++;
                    }
            }
            catch (Exception ex)
            {
                // The error text goes to the log and to the user, and the card is reset with
                // ResetSale(0); rows added before the failure were already put in listUserItem.
                Log.WriteLog(typeof(USaleCard), ex);
                MessageBoxEx.Show(ex.Message, "", false);
                if (ResetSale != null)
                    ResetSale(0);
            }
            
        }


        /// <summary>
        /// 分批货单接单加载商品到界面
        /// </summary>
        /// <param name="lstDetails"></param>
        /// <param name="vip_info"></param>
        public void AddSaleItem(List<pos_detail> lstDetails, vip_infoResult vip_info)
        {
            // Errors are logged, shown to the user and the sale is reset.
            try
            {
                // The VIP record is kept on the card for use after the lines are loaded.
                vipInfo = vip_info;

                BizItemInfo bizItem = new BizItemInfo();
                string moneyRoundPriceAmt = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
                string moneyRound = BizSystem.GetValue(SysIds.moneyround, false);
                Font fntText = new Font("微软雅黑", 12, FontStyle.Regular);
                Font fntText2 = new Font("黑体", 11, FontStyle.Regular);
                Font fntText3 = new Font("黑体", 11, FontStyle.Bold);
                Font fntText4 = new Font("黑体", 11, FontStyle.Regular);
                Font fntText5 = new Font("黑体", 9, FontStyle.Regular);

                if (SW > 800)
                {
                    fntText = new Font("微软雅黑", 12, FontStyle.Regular);
                    fntText2 = new Font("黑体", 11, FontStyle.Regular);
                    fntText3 = new Font("黑体", 11, FontStyle.Bold);
                    fntText4 = new Font("黑体", 11, FontStyle.Regular);
                    fntText5 = new Font("黑体", 9, FontStyle.Regular);
                }
                else
                {
                    fntText = new Font("微软雅黑", 7, FontStyle.Regular);
                    fntText2 = new Font("黑体", 7, FontStyle.Regular);
                    fntText3 = new Font("黑体", 7, FontStyle.Bold);
                    fntText4 = new Font("黑体", 7, FontStyle.Regular);
                    fntText5 = new Font("黑体", 6, FontStyle.Regular);
                }

                // The stock setting is read once for the batch here, before the loop.
                string isCheckStock = BizSystem.GetValue(SysIds.IsCheckStock, false);
                foreach (pos_detail dt in lstDetails)
                {
                    bi_item itemi = bizItem.GetItemInfo(SysPara.softid, Utils.ToIntEx(dt.item_id));

                    // A line rejected by CheckItemQty is skipped silently and the loop moves on to
                    // the next detail; rows already added stay.
                    if (FrmCommon.CheckItemQty(FindForm(),itemi, Utils.ToDecimal(dt.sub_qty), this.sellWay))
                    {
                        string stockMemo = string.Empty;
                        // Offline, a stock-managed item under setting "1" or "2" is loaded with a
                        // note that live stock is unavailable instead of being checked.
                        if (!SysPara.Net && itemi.stock_flag == "1" && (isCheckStock == "1" || isCheckStock == "2"))
                        {
                            stockMemo = "离线无法获取实时库存";
                        }
                        bi_item bitem = new bi_item();
                        // bitem and itemi are the same object from here on, so the detail's values
                        // overwrite the looked-up item's fields.
                        bitem = itemi;
                        // The detail's pack number becomes the item's master_id, which ties the
                        // line to its source batch.
                        bitem.master_id = dt.pack_no;
                        bitem.item_id = Utils.ToIntEx(dt.item_id);
                        bitem.item_name = dt.item_name;
                        bitem.item_barcode = dt.input_bar;
                        // The list price is used as the item's sale price. The row's own sale_prc
                        // is set from real_prc below, so the status text shows the list price.
                        bitem.sale_prc = Utils.ToDecimal(dt.org_prc);
                        bitem.unit_no = dt.unit_no;
                        bitem.vip_prc = dt.vip_prc;
                        bitem.item_size = dt.item_size;
                        bitem.brand_no = dt.brand_no;
                        bitem.item_subno = dt.item_subno;
                        bitem.org_prc = Utils.ToDecimal(dt.org_prc);
                        // Unlike AddOrderItem, the quantity keeps the detail's sign.
                        bitem.item_qty = Utils.ToDecimal(dt.sub_qty);
                        // Points come from the detail: any vip_integral above 0 marks the line as
                        // earning points, whatever the card's integral mode.
                        bitem.is_integral = Utils.ToDecimal(dt.vip_integral) > 0 ? "1" : "0";
                        // Blank or any value other than "2" maps to "0", and "2" maps to "1"; for
                        // example, "1" gives "0".
                        bitem.itemcs_flag = string.IsNullOrWhiteSpace(dt.is_itemcs) ? "0" : (dt.is_itemcs == "2" ? "1" : "0");

                        this.paenEx = new UserItemNew(UserItemNew.Style.OrderStyle, bitem, null);
                        // The row memo is the offline stock note, or the empty string; the
                        // detail's own sale_memo is not copied here.
                        this.paenEx.sale_memo = stockMemo;
                        this.paenEx.AddQty += new Action<UserItemNew, decimal>(AddQty);
                        this.paenEx.SubQty += new Action<UserItemNew, decimal>(SubQty);
                        this.paenEx.sale_prc = Utils.ToDecimal(dt.real_prc);

                        this.paenEx.is_integral = bitem.is_integral;
                        this.paenEx.item_qty = bitem.item_qty;
                        if (SysPara.Trade == PosTrade.FFMODE)
                        {
                            this.paenEx.colorId = dt.color_id;
                            this.paenEx.cmId = dt.cm_id;
                            this.paenEx.colorName = dt.color_name;
                            this.paenEx.cmName = dt.cm_name;
                        }
                        this.paenEx.unit = bitem.unit_no;
                        this.paenEx.org_prc = Utils.ToDecimal(bitem.org_prc);
                        this.paenEx.sale_amt = Utils.ToDecimal(dt.real_amt);
                        this.paenEx.unit_type = dt.unit_type;
                        this.paenEx.ButtonGotColor = Color.FromArgb(250, 234, 200);
                        this.paenEx.ButtonLostColor = Color.White;
                        this.paenEx.BackColor = Color.White;
                        this.paenEx.Width = this.pnlSaleDetail.Width;
                        this.paenEx.Height = SH * 120 / 1080;
                        this.paenEx.Dock = DockStyle.Top;
                        this.paenEx.BorderType = DockStyle.Bottom;
                        // The rounding amount is formatted to two decimals and parsed back, so for
                        // example 0.125 is stored at two-decimal precision.
                        this.paenEx.round_amt = Utils.ToDecimal(Utils.ToStringAmtEx(dt.round_amt, 2));

                        this.paenEx.Click += new EventHandler(saleItem_Click);
                        this.listUserItem.Add(paenEx);
                        // The panel rebuild, numbering, selection of the newest row and pager
                        // logic match AddOrderItem.
                        this.pnlSaleDetail.Controls.Clear();
                        for (int i = 0; i < this.listUserItem.Count; i++)
                        {
                            this.listUserItem[this.listUserItem.Count - i - 1].Order = this.listUserItem.Count - i;
                            if (this.listUserItem.Count - 1 == i)
                            {
                                this.listUserItem[i].Checked = true;
                            }
                            else
                            {
                                this.listUserItem[i].Checked = false;
                            }
                            if ((this.listUserItem.Count - i) * this.paenEx.Height > this.pnlSaleDetail.Height)
                            {
                                this.pnlPage.Visible = true;
                                this.listUserItem[i].Visible = false;
                            }
                            else
                            {
                                this.pnlPage.Visible = false;
                            }
                            this.pnlSaleDetail.Controls.Add(this.listUserItem[this.listUserItem.Count - i - 1]);
                        }

                        if (this.listUserItem.Count * this.paenEx.Height > this.pnlSaleDetail.Height)
                        {
                            this.pnlPage.Visible = true;
                        }
                        else
                        {
                            this.pnlPage.Visible = false;
                        }
                        if (this.StateMsg != null)
                        {
                            this.StateMsg(string.Format("名称:【{0}】条码:【{1}】价格:￥:{2}", bitem.item_name, bitem.item_barcode, bitem.sale_prc.ToString("F2")));
                        }
                        // Totals are refreshed once for every line that passed the quantity check.
                        StatisTotal(true);
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(USaleCard), ex);
                MessageBoxEx.Show(ex.Message, "", false);
                if (ResetSale != null)
                    ResetSale(0);
            }

        }

        /// <summary>
        /// 退货接单
        /// </summary>
        /// <param name="lstDetails"></param>
        /// <param name="vip_info"></param>
        public void AddRetItem(List<pos_detail> lstDetails, vip_infoResult vip_info,string _userId)
        {
            try
            {
                // The VIP record and the user id are stored on the card before the return lines
                // are loaded.
                vipInfo = vip_info;
                userId = _userId;
                BizItemInfo bizItem = new BizItemInfo();
                string moneyRoundPriceAmt = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
                string moneyRound = BizSystem.GetValue(SysIds.moneyround, false);
                Font fntText = new Font("微软雅黑", 12, FontStyle.Regular);
                Font fntText2 = new Font("黑体", 11, FontStyle.Regular);
                Font fntText3 = new Font("黑体", 11, FontStyle.Bold);
                Font fntText4 = new Font("黑体", 11, FontStyle.Regular);
                Font fntText5 = new Font("黑体", 9, FontStyle.Regular);

                if (SW > 800)
                {
                    fntText = new Font("微软雅黑", 12, FontStyle.Regular);
                    fntText2 = new Font("黑体", 11, FontStyle.Regular);
                    fntText3 = new Font("黑体", 11, FontStyle.Bold);
                    fntText4 = new Font("黑体", 11, FontStyle.Regular);
                    fntText5 = new Font("黑体", 9, FontStyle.Regular);
                }
                else
                {
                    fntText = new Font("微软雅黑", 7, FontStyle.Regular);
                    fntText2 = new Font("黑体", 7, FontStyle.Regular);
                    fntText3 = new Font("黑体", 7, FontStyle.Bold);
                    fntText4 = new Font("黑体", 7, FontStyle.Regular);
                    fntText5 = new Font("黑体", 6, FontStyle.Regular);
                }

                foreach (pos_detail dt in lstDetails)
                {
                    // No quantity or stock check is made for return lines; every detail is added.
                    bi_item itemi = bizItem.GetItemInfo(SysPara.softid, Utils.ToIntEx(dt.item_id));
                    bi_item bitem = new bi_item();
                    // bitem and itemi refer to one object, so the looked-up item record is
                    // overwritten with the return detail's fields.
                    bitem = itemi;
                    bitem.master_id = dt.pack_no;
                    bitem.item_id = Utils.ToIntEx(dt.item_id);
                    bitem.item_name = dt.item_name;
                    bitem.item_barcode = dt.input_bar;
                    bitem.sale_prc = Utils.ToDecimal(dt.org_prc);
                    bitem.unit_no = dt.unit_no;
                    bitem.vip_prc = dt.vip_prc;
                    bitem.item_size = dt.item_size;
                    bitem.brand_no = dt.brand_no;
                    bitem.item_subno = dt.item_subno;
                    bitem.org_prc = Utils.ToDecimal(dt.org_prc);
                    // Return quantities are always negative: sub_qty 3 and -3 both load as -3.
                    bitem.item_qty = -Math.Abs(Utils.ToDecimal(dt.sub_qty));
                    bitem.is_integral = Utils.ToDecimal(dt.vip_integral) > 0 ? "1" : "0";
                    bitem.itemcs_flag = string.IsNullOrWhiteSpace(dt.is_itemcs) ? "0" : (dt.is_itemcs == "2" ? "1" : "0");

                    this.paenEx = new UserItemNew(UserItemNew.Style.OrderStyle, bitem, null);
                    this.paenEx.AddQty += new Action<UserItemNew, decimal>(AddQty);
                    this.paenEx.SubQty += new Action<UserItemNew, decimal>(SubQty);
                    this.paenEx.sale_prc = Utils.ToDecimal(dt.real_prc);

                    this.paenEx.is_integral = bitem.is_integral;
                    this.paenEx.item_qty = bitem.item_qty;
                    if (SysPara.Trade == PosTrade.FFMODE)
                    {
                        this.paenEx.colorId = dt.color_id;
                        this.paenEx.cmId = dt.cm_id;
                        this.paenEx.colorName = dt.color_name;
                        this.paenEx.cmName = dt.cm_name;
                    }
                    this.paenEx.unit = bitem.unit_no;
                    this.paenEx.org_prc = Utils.ToDecimal(bitem.org_prc);
                    // The line amount is forced negative in the same way, so a return of real_amt
                    // 15 or -15 adds -15 to the totals.
                    this.paenEx.sale_amt = -Math.Abs(Utils.ToDecimal(dt.real_amt));
                    this.paenEx.unit_type = dt.unit_type;
                    this.paenEx.ButtonGotColor = Color.FromArgb(250, 234, 200);
                    this.paenEx.ButtonLostColor = Color.White;
                    this.paenEx.BackColor = Color.White;
                    this.paenEx.Width = this.pnlSaleDetail.Width;
                    this.paenEx.Height = SH * 120 / 1080;
                    this.paenEx.Dock = DockStyle.Top;
                    this.paenEx.BorderType = DockStyle.Bottom;
                    // The rounding amount is normalised to two decimals, as in AddSaleItem.
                    this.paenEx.round_amt = Utils.ToDecimal(Utils.ToStringAmtEx(dt.round_amt, 2));

                    this.paenEx.Click += new EventHandler(saleItem_Click);
                    this.listUserItem.Add(paenEx);
                    this.pnlSaleDetail.Controls.Clear();
                    // The panel is rebuilt with the same numbering, selection and hiding rules as
                    // the other two loaders.
                    for (int i = 0; i < this.listUserItem.Count; i++)
                    {
                        this.listUserItem[this.listUserItem.Count - i - 1].Order = this.listUserItem.Count - i;
                        if (this.listUserItem.Count - 1 == i)
                        {
                            this.listUserItem[i].Checked = true;
                        }
                        else
                        {
                            this.listUserItem[i].Checked = false;
                        }
                        if ((this.listUserItem.Count - i) * this.paenEx.Height > this.pnlSaleDetail.Height)
                        {
                            this.pnlPage.Visible = true;
                            this.listUserItem[i].Visible = false;
                        }
                        else
                        {
                            this.pnlPage.Visible = false;
                        }
                        this.pnlSaleDetail.Controls.Add(this.listUserItem[this.listUserItem.Count - i - 1]);
                    }

                    if (this.listUserItem.Count * this.paenEx.Height > this.pnlSaleDetail.Height)
                    {
                        this.pnlPage.Visible = true;
                    }
                    else
                    {
                        this.pnlPage.Visible = false;
                    }
                    if (this.StateMsg != null)
                    {
                        this.StateMsg(string.Format("名称:【{0}】条码:【{1}】价格:￥:{2}", bitem.item_name, bitem.item_barcode, bitem.sale_prc.ToString("F2")));
                    }
                    // Totals are refreshed after each return line, so a running negative total
                    // appears as the lines load.
                    StatisTotal(true);
                }

            }
            catch (Exception ex)
            {
                // Errors here are only logged. Unlike the other two loaders, no message is shown
                // and ResetSale is not raised, so the rows added before the failure remain on the
                // card.
                Log.WriteLog(typeof(USaleCard), ex);
            }

        }
    }
}
