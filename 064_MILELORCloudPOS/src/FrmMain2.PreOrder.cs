/*
 * Loads saved sale lines into the main sale grid of the POS form: return items from an earlier
 * sale, entered with negative quantities and amounts, and items from a pre-order being picked up,
 * entered with positive quantities after an optional stock check and a price lookup. Both loaders
 * write to row flowId - 1 through the shared 1-based flowId cursor, advance it, and call
 * StatisTotal after each line so totals follow the grid. Member state (vipInfo, vipNo, isIntegral,
 * vipType) is taken from the passed member record and feeds the pricing calls. CancelVipInfo
 * clears that state and re-runs pricing, and GetYDSheetNo fetches and shows a pre-order sheet
 * number.
 */
namespace MILELOR.Cloud.POS
{
    using MILELOR.Cloud.POS.BLL;
    using MILELOR.Cloud.POS.ControlEx;
    using MILELOR.Cloud.POS.Model;
    using MILELOR.Cloud.POS.Model.Static;
    using MILELOR.Cloud.POS.Pub;
    using MILELOR.Utility;
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Windows.Forms;


    /// <summary>
    /// 销售单据基类
    /// </summary>
    public partial class FrmMain2 : FrmBase
    {
        #region 加载附加商品信息
        /// <summary>
        /// 加载附加商品信息
        /// <param name="lstDetails"></param>
        /// <param name="vip_info"></param>
        /// <param name="_userId"></param>
        /// </summary>
        private void AddRetItem(List<pos_detail> lstDetails, vip_infoResult vip_info, string _userId)
        {
            try
            {
                // The payment panel is hidden before any line is loaded, so the grid is what the
                // cashier sees while rows are filled.
                if (panlPayDisplay.Visible) { panlPayDisplay.Visible = false; }
                userId = _userId;
                vipInfo = vip_info;
                #region 显示会员 信息
                // With a null vip_info, vipInfo becomes null but vipNo, isIntegral, vipType and
                // the member labels keep whatever values they already had.
                if (vipInfo != null)
                {
                    this.isIntegral = vipInfo.is_integral == "1";
                    this.vipType = vipInfo.viptype_no;

                    vipNo = this.lblVipNo.Text = vipInfo.vip_no;
                    // A null integral or stored-value balance shows as "0.00"; otherwise two
                    // decimals are shown, e.g. 12.5 shows as "12.50".
                    this.lblVipIntegral.Text = vipInfo.vip_integral == null ? "0.00" : vipInfo.vip_integral.Value.ToString("0.00");
                    this.lblVipStore.Text = vipInfo.spare_amt == null ? "0.00" : vipInfo.spare_amt.Value.ToString("0.00");
                    this.lblvipName.Text = vipInfo.vip_name;
                    ShowDisplay.ShowDisVipInfo(vipInfo);
                }
                #endregion
                BizItemInfo bllitem = new BizItemInfo();
                foreach (var d in lstDetails)
                {
                    // The catalog record is used at once, so an item id that returns no record
                    // throws; the catch logs it and the remaining lines are not loaded, while rows
                    // already written stay.
                    bi_item item = bllitem.GetItemInfo(SysPara.softid, d.item_id.ToIntEx());
                    item.unit_type = d.unit_type;
                    bi_item itemnew = new bi_item();
                    // Fields not overwritten below, such as big_barcode, item_barcode and cls_no,
                    // keep the values loaded from the catalog.
                    itemnew = item;
                    itemnew.master_id = d.pack_no;
                    itemnew.item_id = d.item_id.ToIntEx();
                    itemnew.item_name = d.item_name;
                    itemnew.sale_prc = d.org_prc.ToDecimal();
                    itemnew.unit_no = d.unit_no;
                    itemnew.vip_prc = d.vip_prc;
                    itemnew.item_size = d.item_size;
                    itemnew.brand_no = d.brand_no;
                    itemnew.item_subno = d.item_subno;
                    itemnew.org_prc = d.org_prc.ToDecimal();
                    // The quantity is forced negative whatever its stored sign: sub_qty 2 and -2
                    // both give -2, which marks a return line.
                    itemnew.item_qty = -Math.Abs(d.sub_qty.ToDecimal());
                    // Any positive integral value on the original line makes the item earn
                    // integral; zero or less gives "0".
                    itemnew.is_integral = d.vip_integral.ToDecimal() > 0 ? "1" : "0";
                    // Only an is_itemcs of exactly "2" gives "1"; null, blank or any other value
                    // gives "0".
                    itemnew.itemcs_flag = string.IsNullOrWhiteSpace(d.is_itemcs) ? "0" : (d.is_itemcs == "2" ? "1" : "0");


                    // flowId is 1-based, so row flowId - 1 is the row to fill and it must already
                    // exist in the grid.
                    dgvSaleDetail.Rows[flowId - 1].Cells["flow_id"].Value = flowId;
                    dgvSaleDetail.Rows[flowId - 1].Cells["SpecType"].Value = d.spec_type;
                    dgvSaleDetail.Rows[flowId - 1].Cells["SpecSheet"].Value = d.spec_sheet;
                    dgvSaleDetail.Rows[flowId - 1].Cells["org_price"].Value = BizCommon.FormatPrice(itemnew.org_prc).ToStringAmtN(SysPara.Instance.setupOpSet.IsAmtAddComma);
                    dgvSaleDetail.Rows[flowId - 1].Cells["barcode"].Value = d.input_bar;
                    dgvSaleDetail.Rows[flowId - 1].Cells["subno"].Value = itemnew.item_subno;
                    // Big-unit lines ("B") show the big-pack barcode; all others show the
                    // single-item barcode.
                    dgvSaleDetail.Rows[flowId - 1].Cells["codeNew"].Value = d.unit_type == "B" ? itemnew.big_barcode : itemnew.item_barcode;
                    dgvSaleDetail.Rows[flowId - 1].Cells["item_name"].Value = itemnew.item_name;
                    dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value = (-Math.Abs(itemnew.item_qty)).ToString("0.000");
                    dgvSaleDetail.Rows[flowId - 1].Cells["item_unit"].Value = itemnew.unit_no;

                    // The discount is real price over original price as a percent, e.g. real 8
                    // over original 10 gives "80%"; it is skipped when org_prc is 0 to avoid
                    // dividing by zero.
                    if ((SysPara.Trade == PosTrade.服装 || SysPara.Trade == PosTrade.超市) && itemnew.org_prc != 0)
                        dgvSaleDetail.Rows[flowId - 1].Cells["discount"].Value = BizCommon.TrimZero(BizCommon.FormatPrice(d.real_prc.ToDecimal() / itemnew.org_prc * 100)) + "%";

                    dgvSaleDetail.Rows[flowId - 1].Cells["sale_price"].Value = BizCommon.FormatPrice(d.real_prc.ToDecimal()).ToStringAmtN(SysPara.Instance.setupOpSet.IsAmtAddComma);
                    // The amount is shown negative like the quantity, e.g. real_amt 16 shows as
                    // -16.
                    dgvSaleDetail.Rows[flowId - 1].Cells["sale_amt"].Value = BizCommon.FormatPrice(-Math.Abs(d.real_amt.ToDecimal())).ToStringAmtN(SysPara.Instance.setupOpSet.IsAmtAddComma);
                    dgvSaleDetail.Rows[flowId - 1].Cells["memo"].Value = string.Empty;
                    // The row carries the filled bi_item object in its bi_item cell next to the
                    // display values.
                    dgvSaleDetail.Rows[flowId - 1].Cells["bi_item"].Value = itemnew;
                    dgvSaleDetail.Rows[flowId - 1].Cells["unit_type"].Value = d.unit_type;
                    dgvSaleDetail.Rows[flowId - 1].Cells["item_size"].Value = itemnew.item_size;
                    if (SysPara.Trade == PosTrade.服装)
                    {
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_color"].Value = d.color_name;
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_cm"].Value = d.cm_name;
                        dgvSaleDetail.Rows[flowId - 1].Cells["color_id"].Value = d.color_id;
                        dgvSaleDetail.Rows[flowId - 1].Cells["cm_id"].Value = d.cm_id;
                        dgvSaleDetail.Rows[flowId - 1].Cells["clsName"].Value = BizCommon.GetClsName(itemnew.cls_no);
                    }
                    flowId++;


                    // A spare row is appended whenever the cursor reaches the row count, e.g. with
                    // 3 rows and flowId now 4, one row is added so row index 3 exists for the next
                    // line.
                    if (flowId >= dgvSaleDetail.Rows.Count)
                    {
                        #region 增加
                        dgvSaleDetail.Rows.Add(1);
                        #endregion
                    }
                    // Totals are recomputed after every line, not once at the end.
                    StatisTotal(true, false, true);
                }
            }
            catch (Exception ex) { Log.WriteLog(typeof(FrmMain2), ex); }

        }
        #endregion
        #region 加载预定信息
        /// <summary>
        /// 预定单加载
        /// </summary>
        /// <param name="lstDetails"></param>
        /// <param name="vip_info"></param>
        /// <param name="master"></param>
        private void AddOrderItem(List<pos_detail> lstDetails, vip_infoResult vip_info, pos_masterorderResult master)
        {
            try
            {
                if (panlPayDisplay.Visible) { panlPayDisplay.Visible = false; }
                // isPickUpOrder flags the sale as a pre-order pickup, and _master keeps the order
                // header for use with the sale.
                isPickUpOrder = true;
                vipInfo = vip_info;
                _master = master;
                // An empty remark becomes "PC取货", a non-empty one gets "|PC取货" appended, e.g. "A"
                // becomes "A|PC取货"; each call appends again.
                this.strReMark = this.strReMark.ToStringEx(true) == "" ? "PC取货" : this.strReMark + "|PC取货";
                #region 显示会员 信息
                if (vipInfo != null)
                {
                    this.isIntegral = vipInfo.is_integral == "1";
                    this.vipType = vipInfo.viptype_no;
                    this.vipNo = this.lblVipNo.Text = vipInfo.vip_no;
                    this.lblvipName.Text = vipInfo.vip_name;
                    this.lblVipIntegral.Text = vipInfo.vip_integral == null ? "0.00" : vipInfo.vip_integral.Value.ToString("0.00");
                    this.lblVipStore.Text = vipInfo.spare_amt == null ? "0.00" : vipInfo.spare_amt.Value.ToString("0.00");

                    ShowDisplay.ShowDisVipInfo(vipInfo);

                }
                #endregion

                BizItemInfo bllitem = new BizItemInfo();
                foreach (var d in lstDetails)
                {
                    bi_item item = bllitem.GetItemInfo(SysPara.softid, d.item_id.ToIntEx());

                    item.unit_type = d.unit_type;

                    bi_item itemnew = new bi_item();
                    itemnew = item;
                    itemnew.item_id = d.item_id.ToIntEx();
                    itemnew.item_name = item.item_name;
                    itemnew.unit_no = d.unit_no;
                    itemnew.vip_prc = d.vip_prc;
                    itemnew.add_pri = d.add_amt.ToStringEx();
                    itemnew.org_prc = d.org_prc.ToDecimal();
                    // The quantity is forced positive, the opposite of the return loader.
                    itemnew.item_qty = Math.Abs(d.sub_qty.ToDecimal());
                    // Integral is earned only when the catalog item allows it and the current
                    // member flag isIntegral is true.
                    itemnew.is_integral = item.is_integral == "1" && this.isIntegral ? "1" : "0";
                    decimal oldQty = 0;
                    decimal saleQty = itemnew.item_qty;//预赋值
                    // Big-unit quantities are converted to base units for the stock check, e.g. 2
                    // packs with unit_factor 12 give saleQty 24.
                    if (item.unit_type == "B")//触发反算未重新赋值
                    {
                        saleQty = itemnew.item_qty * itemnew.unit_factor;
                    }
                    decimal maxQty = 0;
                    // oldQty, from ExistsSaleQty, is added to saleQty in the stock comparison
                    // below.
                    oldQty = this.ExistsSaleQty(itemnew);
                    string isCheckStock = BizSystem.GetValue(SysIds.IsCheckStock, false);
                    // Stock is checked only when the IsCheckStock setting is "1", the POS is
                    // online (SysPara.Net), and the item has stock_flag "1".
                    if (isCheckStock == "1" && SysPara.Net)//增加库存验证
                    {
                        if (item.stock_flag == "1")
                        {
                            BizStock stock = new BizStock();
                            var num = stock.GetSerStockNum(item.item_id.ToStringEx());
                            if (num.bResult)
                            {
                                maxQty = num.oResult.ToDecimal();
                                // E.g. oldQty 3 plus saleQty 24 against a server stock of 20 is
                                // refused, unless item_flag is "01" or cs_flag is "05".
                                if (oldQty + saleQty > maxQty)//添加商品库存验证
                                {
                                    if (item.item_flag != "01" && item.cs_flag != "05")
                                    {
                                        MessageBoxEx.Show(item.item_name + "商品库存不足", "", false);
                                        // ResetSale(0) runs and the method returns, so no further
                                        // order lines are loaded.
                                        this.ResetSale(0); return;
                                    }
                                }
                            }
                            else
                            {
                                // A failed stock query aborts the load the same way as a shortage.
                                MessageBoxEx.Show("库存无法获取，可能访问服务器错误", "", false);
                                this.ResetSale(0); return;
                            }
                        }

                    }
                    // The price result here is used only for the limit check and round_amt; the
                    // shown prices and amounts come from the order detail.
                    var mger = BizPrice.GetSalePrice(itemnew, sheetNo, item.unit_type, vipType, isIntegral, 0, vipInfo, 0, false);
                    // A per-piece limit (Limit_Type 1 with a positive Limit_Qty) marks the item
                    // haveSpec only when the order line names a promotion sheet.
                    if (mger.Limit_Qty > 0 && mger.Limit_Type == 1)//如果是件限购
                    {
                        if (!string.IsNullOrEmpty(d.spec_sheet))
                        {
                            itemnew.haveSpec = true;//有活动的
                        }
                    }

                    // Unlike the return loader, this method appends no rows, so the grid must
                    // already hold a row at index flowId - 1 for each line.
                    dgvSaleDetail.Rows[flowId - 1].Cells["flow_id"].Value = flowId;
                    dgvSaleDetail.Rows[flowId - 1].Cells["org_price"].Value = BizCommon.FormatPrice(itemnew.org_prc);
                    dgvSaleDetail.Rows[flowId - 1].Cells["barcode"].Value = d.input_bar;
                    dgvSaleDetail.Rows[flowId - 1].Cells["subno"].Value = itemnew.item_subno;
                    dgvSaleDetail.Rows[flowId - 1].Cells["codeNew"].Value = d.unit_type == "B" ? itemnew.big_barcode : itemnew.item_barcode;
                    dgvSaleDetail.Rows[flowId - 1].Cells["item_name"].Value = itemnew.item_name;
                    dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value = Math.Abs(itemnew.item_qty).ToString("0.000");
                    dgvSaleDetail.Rows[flowId - 1].Cells["add_amt"].Value = d.add_amt;
                    dgvSaleDetail.Rows[flowId - 1].Cells["item_demo"].Value = d.sale_memo;
                    string mustinput = BizSystem.GetValue(SysIds.PosMustInputToItem, false);
                    string mustinputitem = BizSystem.GetValue(SysIds.PosMustInputItemNo, false);
                    // When either must-input setting is "1", the salesperson is stored on the row;
                    // otherwise it becomes the sale-wide saleMan, and a later line with a
                    // different sale_man replaces it.
                    if (!string.IsNullOrEmpty(d.sale_man))
                    {
                        if (mustinput == "1" || mustinputitem == "1")
                        {
                            dgvSaleDetail.Rows[flowId - 1].Cells["sale_man"].Value = d.sale_man;
                            dgvSaleDetail.Rows[flowId - 1].Cells["sale_manname"].Value = lblSaleMan.Text = BizSysOper.GetSaleManName(d.sale_man);
                        }
                        else
                        {
                            saleMan = d.sale_man;
                            lblSaleMan.Text = BizSysOper.GetSaleManName(d.sale_man);
                        }
                    }
                    dgvSaleDetail.Rows[flowId - 1].Cells["scanshop"].Value = false;
                    dgvSaleDetail.Rows[flowId - 1].Cells["item_unit"].Value = itemnew.unit_no;
                    dgvSaleDetail.Rows[flowId - 1].Cells["item_size"].Value = itemnew.item_size;
                    dgvSaleDetail.Rows[flowId - 1].Cells["sale_price"].Value = BizCommon.FormatPrice(d.real_prc.ToDecimal()).ToStringAmtN(SysPara.Instance.setupOpSet.IsAmtAddComma);
                    dgvSaleDetail.Rows[flowId - 1].Cells["sale_amt"].Value = d.real_amt.ToDecimal().ToStringAmtEx(2).ToStringAmtN(SysPara.Instance.setupOpSet.IsAmtAddComma);
                    dgvSaleDetail.Rows[flowId - 1].Cells["discount_info"].Value = BizCommon.GetSpectype(d.spec_type);
                    dgvSaleDetail.Rows[flowId - 1].Cells["SpecType"].Value = d.spec_type;
                    dgvSaleDetail.Rows[flowId - 1].Cells["SpecSheet"].Value = d.spec_sheet;
                    dgvSaleDetail.Rows[flowId - 1].Cells["round_amt"].Value = mger.roundAmt.ToStringAmtEx(2);
                    dgvSaleDetail.Rows[flowId - 1].Cells["memo"].Value = string.Empty;
                    dgvSaleDetail.Rows[flowId - 1].Cells["bi_item"].Value = itemnew;
                    dgvSaleDetail.Rows[flowId - 1].Cells["unit_type"].Value = d.unit_type;
                    // pack_qty is computed from the quantity text just written to the row, read
                    // back as a decimal.
                    dgvSaleDetail.Rows[flowId - 1].Cells["pack_qty"].Value = GetPackQty(dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value.ToDecimal(), itemnew, dgvSaleDetail.Rows[flowId - 1].Cells["unit_type"].Value.ToStringEx());

                    if (SysPara.Trade == PosTrade.服装)
                    {
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_color"].Value = d.color_name;
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_cm"].Value = d.cm_name;
                        dgvSaleDetail.Rows[flowId - 1].Cells["color_id"].Value = d.color_id;
                        dgvSaleDetail.Rows[flowId - 1].Cells["cm_id"].Value = d.cm_id;
                        dgvSaleDetail.Rows[flowId - 1].Cells["clsName"].Value = BizCommon.GetClsName(itemnew.cls_no);
                        // This discount uses itemnew.sale_prc over org_prc, not the order line's
                        // real_prc as the return loader does.
                        if (itemnew.org_prc != 0)
                            dgvSaleDetail.Rows[flowId - 1].Cells["discount"].Value = BizCommon.TrimZero(BizCommon.FormatPrice(itemnew.sale_prc / itemnew.org_prc * 100)) + "%";
                    }
                    if (SysPara.Trade == PosTrade.超市)
                    {
                        if (itemnew.org_prc != 0)
                            dgvSaleDetail.Rows[flowId - 1].Cells["discount"].Value = BizCommon.TrimZero(BizCommon.FormatPrice(itemnew.sale_prc / itemnew.org_prc * 100)) + "%";
                    }
                    flowId++;
                    // Totals are recomputed after each line is written, before the poison check.
                    StatisTotal(true, false, true);
                    string ispoison = itemnew.poison_flag;
                    // A null, empty or whitespace poison_flag counts as "0".
                    ispoison = string.IsNullOrEmpty(ispoison) ? "0" : ispoison.Trim();
                    if (ispoison == "") ispoison = "0";
                    // Only food sales in the food trade count lines whose poison flag is not "0".
                    if (sellWay == SellWay.食品销售 && SysPara.Trade == PosTrade.食品 && ispoison != "0") poisonQty++;//统计剧毒品数量
                }

            }
            catch (Exception ex)
            {
                // Any exception is logged, shown to the cashier, and followed by ResetSale(0).
                Log.WriteLog(typeof(FrmMain2), ex);
                MessageBoxEx.Show(ex.Message, "", false);
                this.ResetSale(0);
            }
        }
        #endregion


        private void tmrKeybd_Tick(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// 获取预定单号
        /// </summary>
        private void GetYDSheetNo()
        {
            // The number is kept in ydSheetNo and also shown in the sheet number label through
            // UtilityHandler.SetText.
            this.ydSheetNo = BizCommon.GetYDSheetNo();
            UtilityHandler.SetText(lblSheetNo, ydSheetNo);
        }


        /// <summary>
        /// 删除会员卡
        /// </summary>
        private void CancelVipInfo()
        {
            try
            {
                // Nothing happens unless isCancelVip is set.
                if (isCancelVip)
                {
                    vipInfo = null;
                    isIntegral = false;
                    vipType = string.Empty;
                    // Label changes run through Invoke on the form's UI thread, and the call waits
                    // until they finish.
                    this.Invoke((ThreadStart)delegate()
                    {
                        this.lblVipNo.Text = this.vipNo = string.Empty;
                        this.lblVipIntegral.Text = "0";
                        this.lblVipStore.Text = "0.00";
                        this.lblvipName.Text = string.Empty;

                    });
                    // Lines are re-priced without a member: NewSetPricePrc when a limit price
                    // exists, otherwise SetPricePrc.
                    if (BizPrice.GetIsExistLimitPrc())
                        NewSetPricePrc();
                    else
                        SetPricePrc();
                    ShowDisplay.ShowDisVipInfo(null);
                }
            }
            catch (Exception ex) { Log.WriteLog(typeof(FrmMain2), ex.Message); }
        }


    }
}
