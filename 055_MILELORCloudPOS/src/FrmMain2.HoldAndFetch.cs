/*
 * Parks the current sale as a held ticket and loads held tickets back into the sale grid; it also
 * locks the screen and switches the form into return mode, all as members of the main POS form.
 * btnSaleDetail_Click is the entry point: with items on the sale it calls SaveFatchSheet, which
 * writes a master, its details and its price-change records through BizSale.Add and then clears
 * the screen. With an empty sale it opens FrmFetchSale, whose SetFetchSale event drives
 * frm_SetFetchSale. That callback passes each item to AddFetchSaleItem, which fills grid row
 * flowId - 1 and increments the shared flowId; AfterAddFetchSaleItem then pads the grid and
 * recounts the totals. Items that need a stock check are held back until a server stock query
 * accepts them or FrmFetchNoStock handles the shortfall.
 */
namespace MILELOR.Cloud.POS
{
    using MILELOR.Cloud.POS;
    using MILELOR.Cloud.POS.BLL;
    using MILELOR.Cloud.POS.Device;
    using MILELOR.Cloud.POS.Model;
    using MILELOR.Cloud.POS.Model.Static;
    using MILELOR.Cloud.POS.Pay;
    using MILELOR.Cloud.POS.Pub;
    using MILELOR.Cloud.POS.Transfer;
    using MILELOR.Pay;
    using MILELOR.Tool;
    using MILELOR.Utility;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;

    public partial class FrmMain2 : FrmBase
    {
        /// <summary>
        /// One button both parks and fetches: a sale with items is parked, and an empty sale opens
        /// the list of parked tickets to fetch one.
        /// </summary>
        private void btnSaleDetail_Click(object sender, EventArgs e)
        {
            try
            {
                // Parking needs an open shift (a non-blank DealNo), and it is refused in the
                // Return, Booking, Fetch and BookingGet modes, each with its own message; a
                // refusal returns before the authorization prompt.
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    MessageBoxEx.Show(this, "还未当班，不能挂单！");
                    return;
                }
                else if (sellWay == SellWay.Return)
                {
                    MessageBoxEx.Show("退货时不能挂单！");
                    return;
                }
                else if (sellWay == SellWay.Booking)
                {
                    MessageBoxEx.Show("订货时不能挂单！");
                    return;
                }
                else if (sellWay == SellWay.Fetch)
                {
                    MessageBoxEx.Show("提货时不能挂单！");
                    return;                    
                }
                else if (sellWay == SellWay.BookingGet)
                {
                    MessageBoxEx.Show("换购时不能挂单！");
                    return;                
                }
                // Both parking and fetching require the "AC" authorization; a denial returns
                // quietly, and SaveSaleCount is not reached.
                bool bResult = AuthOper.Authorized("AC");
                if (!bResult)
                {
                    return;
                }
                if (this.isSale())
                {
                    // When posInFetchInputNo is "1", the cashier types the parked ticket number. A
                    // cancelled dialog or an empty number saves nothing. Any other setting passes
                    // "" so that SaveFatchSheet generates the number.
                    string inputNo = BizSystem.GetValue(SysIds.posInFetchInputNo, false);
                    if (inputNo == "1")
                    {
                        FrmFatchSheetNo frmFetchSheetNo = new FrmFatchSheetNo();
                        if (frmFetchSheetNo.ShowDialog() == DialogResult.OK)
                        {
                            if (!string.IsNullOrEmpty(frmFetchSheetNo.sheet_no))
                            {
                                this.SaveFatchSheet(frmFetchSheetNo.sheet_no);
                            }
                        }
                    }
                    else
                    {
                        this.SaveFatchSheet("");
                    }
                }
                else
                {
                    using (FrmFetchSale win = new FrmFetchSale())
                    {
                        // isListen is cleared before the modal fetch list opens; it is not set
                        // back within this method.
                        isListen = false;
                        // The deskNo argument raised by the event is dropped; only the other five
                        // values reach frm_SetFetchSale.
                        win.SetFetchSale += (items, fetchSaleNo, vip, saleMan, orgSheet, deskNo) => frm_SetFetchSale(items, fetchSaleNo, vip, saleMan, orgSheet);
                        win.TopMost = true;
                        win.StartPosition = FormStartPosition.CenterScreen;
                        win.ShowDialog();
                    }
                }
                //保存单当班单量
                SaveSaleCount();
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, so a failure here shows the cashier no message.
                Log.Error(ex);
            }
        }

        #region 挂单
        /// <summary>
        /// Saves the on-screen sale as a parked ticket under fetch_sheetNo, or under a number from
        /// BizCommon.GetFetchSheetNo when that is empty, and then resets the screen for the next
        /// sale.
        /// </summary>
        private void SaveFatchSheet(string fetch_sheetNo = "")
        {
            try
            {
                if (string.IsNullOrEmpty(fetch_sheetNo))
                {
                    //获取到挂单单号
                    fetch_sheetNo = BizCommon.GetFetchSheetNo();
                }
                //销售金额
                decimal pay_amt = UtilityHandler.ToDecimal(uTotalAmt.sale_amt);
                //会员卡号
                string vipNo = lblVipNo.Text;
                List<pos_detail> listDetail = GetSaleDetail();
                // With no detail rows the method returns before anything is stored, cleared or
                // logged.
                if (!listDetail.Any())
                {
                    return;
                }
                // Every detail row and every price or quantity change record is stamped with the
                // parked number, so that all three lists saved by BizSale.Add share one sheet_no.
                foreach (pos_detail item in listDetail)
                {
                    item.sheet_no = fetch_sheetNo;
                }
                //调价调量记录
                List<pos_detail_pc> listPC = GetDetailPC();
                foreach (pos_detail_pc pc in listPC)
                {
                    pc.sheet_no = fetch_sheetNo;
                }
               
                // The master is stored unapproved (appr_flag "0") with sheet_type 21. pay_amt and
                // org_amt both equal the on-screen sale amount, and ml_amt is zero.
                pos_master posMaster = new pos_master();
                posMaster.appr_flag = "0";
                posMaster.branch_no = SysPara.StockNo;
                posMaster.deal_no = SysPara.DealNo;
                posMaster.jh_no = SysPara.Jh;
                posMaster.ml_amt = 0M;
                posMaster.oper_id = SysPara.operId;
                posMaster.oper_txt = DateTimeEx.GetNowDate;
                posMaster.oper_date = DateTimeEx.GetNowLongDate;
                posMaster.pay_amt = pay_amt;
                posMaster.sheet_no = fetch_sheetNo;
                posMaster.softid = UtilityHandler.ToStringEx(SysPara.softid);
                string strIntegral = isIntegral ? "1" : "0";
                //原销售思路里卡类型，默认1，卡类型、会员金额、会员积分
                posMaster.vip_no = vipNo + ":" + vipType + ":" + strIntegral + ":" + lblVipStore.Text + ":" + lblVipIntegral.Text;
                posMaster.org_amt = pay_amt;
                // The current sale number is kept as org_sheet. frm_SetFetchSale takes an
                // org_sheet argument and, when it is 17 characters long, restores it as the sale
                // number and label.
                posMaster.org_sheet = sheetNo;
                posMaster.sheet_type = UtilityHandler.ToStringEx(21);
                // A parked ticket carries no payments, so an empty pay list is saved.
                List<pos_pay> listPay = new List<pos_pay>();
                BizSale bizSale = new BizSale();
                Result result = bizSale.Add(posMaster, listDetail, listPay, listPC);
                if (result.bResult)
                { 
                    BizSheetNo sheet_no = new BizSheetNo();
                    //交易单号是否为新的一天的第一笔交易
                    string newSheetNo = BizCommon.GetSheetNo(out sLongSheetNo);
                    if (newSheetNo == sheetNo)
                    {
                        //修改记录第一笔交易单号的时间
                        sheet_no.AddDateSheetNo();
                    }
                    //销售号、会员、积分号
                    GetSaleSheetNo();
                    //清空当前销售的控件
                    this.ClearSaleDetail();
                    // The remark is reset so that the next sale does not inherit the parked sale's
                    // remark.
                    strReMark = string.Empty;
                    //显示屏
                    ShowDisplay.ShowDisplayItem();
                    BizLog.AddLog(new pos_log() 
                    { 
                        oper_type = UtilityHandler.ToStringEx((int)LogType.Buy), 
                        sheet_no = fetch_sheetNo, 
                        oper_txt = "挂单" 
                    });
                    // The video overlay message is sent only when video is enabled in the setup
                    // settings.
                    if (setupSet.setupVideoSet.IsVideo)
                    {
                        string strVideo = "挂单,单号:" + fetch_sheetNo;
                        DJVideo.SendVideoMsg(LogType.Buy, strVideo, HorizontalAlign.Center, 40);
                    }
                }
                else
                {
                    // On a failed save the screen is left untouched, so the cashier can retry with
                    // the same items.
                    MessageBoxEx.Show(this, result.errMsg);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are shown as their message text rather than only logged.
                MessageBoxEx.Show(this, ex.Message);
            }

        }


        /// <summary>
        /// 取单时的 回调方法
        /// </summary>
        /// <param name="listPosItem"></param>
        /// <param name="FetchSaleno"></param>
        /// <param name="vipObj"></param>
        /// <param name="sale_man"></param>
        /// <param name="org_sheet"></param>
        private void frm_SetFetchSale(List<bi_item> listPosItem, string FetchSaleno
            , vip_infoResult vipObj, string sale_man, string org_sheet)
        {
            try
            {
                // The fetched sale's salesperson becomes the current one before any item is added.
                saleMan = sale_man;
                string IsCheckStock = BizSystem.GetValue(SysIds.IsCheckStock);
                BizSale bizSale = new BizSale();
                List<pos_bi_item> listPosBiItem;
                // A 17-character original number is restored as sheetNo and reformatted as 4+2
                // characters, a dash, 6 characters, a dash and 5 characters. For example,
                // "12345678901234567" displays as "123456-789012-34567". Any other length keeps
                // the current sale number.
                if (!string.IsNullOrWhiteSpace(org_sheet) && org_sheet.Length == 17)
                {
                    this.sheetNo = org_sheet;
                    string year = org_sheet.Substring(0, 4);
                    string monday = org_sheet.Substring(4, 2);
                    string day = org_sheet.Substring(6, 6);
                    string sheetNo = org_sheet.Substring(12, 5);
                    this.sLongSheetNo = year + monday + "-" + day + "-" + sheetNo;
                    UtilityHandler.SetText(this.lblSheetNo, this.sLongSheetNo);
                }

                this.SetVipInfo(vipObj);
                //业务员编号
                this.lblSaleMan.Text = BizSysOper.GetSaleManName(sale_man);      
                listPosBiItem = new List<pos_bi_item>();
                // Each element is cast to pos_bi_item by the foreach. Rows with item_id 0 are
                // added directly. Other rows are deferred to the stock check only when
                // IsCheckStock is "1", the item is stock-tracked, the terminal is online,
                // itemcs_flag is not "1" and cs_flag is not "05".
                foreach (pos_bi_item item in listPosItem)
                {
                    if (UtilityHandler.ToStringEx(item.item_id) != "0")
                    {
                        if (IsCheckStock == "1" && item.stock_flag == "1" &&
                                    SysPara.Net && item.itemcs_flag != "1" && item.cs_flag != "05")
                        {
                            //加挂起要送出的商品
                            listPosBiItem.Add(item);
                        }
                        else
                        {
                            this.IsReMark(item);
                            this.AddFetchSaleItem(item, isIntegral);
                            // When no item needs a stock check, the parked ticket is deleted after
                            // the loop.
                        }
                    }
                    else
                    {
                        this.IsReMark(item);
                        this.AddFetchSaleItem(item, isIntegral);
                    }
                }
                if (listPosBiItem.Count > 0)
                {
                    // Builds a comma-separated id list for one stock query. Weighed level items
                    // (item_flag "05") query their level item id. Other items whose cs_flag is not
                    // "04" query their auto-split id when it is non-zero. cs_flag "04" items keep
                    // their own id.
                    StringBuilder sbitem_id = new StringBuilder();
                    //提货商品获取时有赠送的要重取
                    foreach (pos_bi_item pBi in listPosBiItem)
                    {
                        int iTemID = pBi.item_id;
                        if (pBi.item_flag == "05")
                        {
                            iTemID = this.bizItemInfo.GetLevelItemId(pBi.item_id);
                        }
                        else if (pBi.cs_flag != "04")
                        {
                            int autoSplitInfo = this.bizItemInfo.GetAutoSplitInfo(pBi.item_id);
                            iTemID = autoSplitInfo != 0 ? autoSplitInfo : pBi.item_id;
                        }
                        sbitem_id.Append(iTemID);
                        sbitem_id.Append(",");
                    }
                    // Drops the trailing comma, so ids 12 and 34 give "12,34". There is always at
                    // least one deferred item, so the length is at least 2 here.
                    if (sbitem_id.Length > 1)
                    {
                        sbitem_id.Remove(sbitem_id.Length - 1, 1);
                    }
                    BizStock bizStock = new BizStock();
                    Result stockResult = bizStock.GetSerStockNums(UtilityHandler.ToStringEx(sbitem_id));
                    if (stockResult.bResult)
                    {
                        List<pos_bi_item> listNoStock = new List<pos_bi_item>();
                        var dicStock = JsonHelp.ToObject<Dictionary<int?, decimal>>(UtilityHandler.ToStringEx(stockResult.oResult));
                        // The same id mapping is repeated so that each lookup uses the key that
                        // was sent to the stock query.
                        foreach (pos_bi_item pBi in listPosBiItem)
                        {
                            int iTemS = pBi.item_id;
                            if (pBi.item_flag == "05")
                            {
                                iTemS = this.bizItemInfo.GetLevelItemId(pBi.item_id);
                            }
                            else if (pBi.cs_flag != "04")
                            {
                                int autoSplitInfo = this.bizItemInfo.GetAutoSplitInfo(pBi.item_id);
                                iTemS = autoSplitInfo != 0 ? autoSplitInfo : pBi.item_id;
                            }
                            decimal real_stock = this.GetDicStock(dicStock, iTemS);
                            decimal itemQty = pBi.item_qty;
                            // Big-unit rows are compared in base units; for example, 2 cases with
                            // unit_factor 12 need 24 in stock.
                            if (pBi.unit_type == "B")
                            {
                                itemQty = pBi.item_qty * pBi.unit_factor;
                            }
                            // Accepted quantity is subtracted from the shared dictionary entry, so
                            // later rows mapping to the same stock id see what remains. For
                            // example, with stock 10 and two rows of 6, the first row is added,
                            // leaving 4; the second goes to the shortage list with stock_qty 4.
                            if (real_stock >= itemQty)
                            {
                                this.IsReMark(pBi);
                                this.AddFetchSaleItem(pBi, isIntegral);
                                dicStock[iTemS] = dicStock[iTemS] - itemQty;
                            }
                            else
                            {
                                pBi.stock_qty = real_stock;
                                listNoStock.Add(pBi);
                            }
                        }
                        if (listNoStock.Count > 0)
                        {
                            using (FrmFetchNoStock frmFetchNoStock = new FrmFetchNoStock(listNoStock))
                            {
                                // Items the cashier accepts in the shortage dialog come back
                                // through AddItemBuy and are added exactly like in-stock rows.
                                frmFetchNoStock.AddItemMain += new Action<pos_bi_item>(this.AddItemBuy);
                                DialogResult result = frmFetchNoStock.ShowDialog();
                                // Items already accepted stay on the sale either way, so the totals
                                // are recounted; the parked ticket is deleted only if the shortage
                                // dialog is confirmed, cancelling keeps it.
                                this.AfterAddFetchSaleItem();
                                if (result == DialogResult.OK)
                                {
                                    bizSale.Del(FetchSaleno);
                                }
                            }
                        }
                        else
                        {
                            // With no shortage, the restored sale is complete, so the parked
                            // ticket is deleted.
                            this.AfterAddFetchSaleItem();
                            bizSale.Del(FetchSaleno);
                        }
                    }
                    else
                    {
                        // When the stock query fails, only the rows added without a check are on
                        // screen; the deferred rows are not added and the parked ticket is kept.
                        this.AfterAddFetchSaleItem();
                        MessageBoxEx.Show(this, "获取库存失败");
                    }
                }
                else
                {
                    // With nothing deferred, every item was added in the loop, so totals are
                    // recounted and the parked ticket is deleted.
                    this.AfterAddFetchSaleItem();
                    bizSale.Del(FetchSaleno);
                }
                BizLog.AddLog(new pos_log()
                {
                    oper_type = UtilityHandler.ToStringEx((int)LogType.Get),
                    sheet_no = FetchSaleno,
                    oper_txt = "取单"
                });
                // Unlike parking, the fetch message is sent to the video overlay without checking
                // the video setting.
                DJVideo.SendVideoMsg(LogType.Get, "取单,单号:" + FetchSaleno, HorizontalAlign.Center, 40);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and a generic fetch error is shown; rows already written
                // to the grid stay there.
                Log.Error(ex);
                MessageBoxEx.Show("取单错误！");
            }
        }

        /// <summary>
        /// Returns the stock for item_id, or 0 when the dictionary is null or empty or the key is
        /// missing. A missing key throws inside the try, is logged and yields 0, which sends that
        /// item to the shortage list.
        /// </summary>
        private decimal GetDicStock(Dictionary<int?, decimal> dicStock, int item_id)
        {
            decimal realStock = 0;
            try
            {
                if (dicStock != null && dicStock.Count > 0)
                {
                    realStock = dicStock[item_id];
                }
            }
            catch (Exception ex)
            {
                Log.Error("从库存字典获取数据出错。" + ex.Message);
            }
            return realStock;
        }

        /// <summary>
        /// Writes one restored item into grid row flowId - 1 and advances flowId. Rows are added
        /// when that row does not exist yet; AfterAddFetchSaleItem adds rows afterwards. Any exception is logged and
        /// the row is left partly filled.
        /// </summary>
        private void AddFetchSaleItem(pos_bi_item itemInfo, bool is_Integral)
        {
            try
            {
                // The payment panel is hidden so that the restored rows are visible.
                if (panlPayDisplay.Visible) panlPayDisplay.Visible = false;
                string item_type = itemInfo.unit_type;
                string IsMoneyRudPriceAmt = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
                string moneyround = BizSystem.GetValue(SysIds.moneyround);
                decimal total_amt = 0M;
                //获取优惠
                SalePriceRet salePrice = BizPrice.GetSalePrice(itemInfo, item_type, vipType, is_Integral, 0M, this.vipInfo);

                //判断限量促销情况，暂不考虑合一个张小票 按限量促销优惠结算
                if (salePrice.Limit_Qty > 0 && salePrice.Limit_Type == 1)
                {
                    //未单独做限量促销
                    if (string.IsNullOrEmpty(itemInfo.spec_sheet))
                    {
                        //促销时是显示限量促销的，这点可以调整
                        salePrice.SaleSheet_no = "";
                        salePrice.SaleType = "";
                    }
                    else
                    {
                        itemInfo.haveSpec = true;
                    }
                }
                //计算折扣金额
                if (itemInfo.itemcs_flag == "1")
                {
                    total_amt = salePrice.Price.Value;
                }
                else
                {
                    total_amt = salePrice.Price.Value * itemInfo.item_qty;
                }
                
                //显示到界面
                if (flowId > dgvSaleDetail.Rows.Count)
                {
                    dgvSaleDetail.Rows.Add(5);
                }
                DataGridViewRow dgvRow = dgvSaleDetail.Rows[flowId - 1];
                dgvRow.Cells[cs_flow_id].Value = flowId;
                dgvRow.Cells[cs_barcode].Value = itemInfo.scan_barcode;
                dgvRow.Cells["codeNew"].Value = itemInfo.item_barcode;
                // Unit type "A" shows the base unit and "B" the larger unit; any other type leaves
                // the unit cell unchanged.
                if (itemInfo.unit_type == "A")
                {
                    dgvRow.Cells[cs_item_unit].Value = itemInfo.unit_no;
                }
                else if (itemInfo.unit_type == "B")
                {
                    dgvRow.Cells[cs_item_unit].Value = itemInfo.maxunit_no;
                }
                dgvRow.Cells[cs_unit_type].Value = itemInfo.unit_type;
                // Zero-amount rows get the cs_give_desc prefix before the item name.
                if (itemInfo.real_amt.Value == 0)
                {
                    dgvRow.Cells[cs_item_name].Value = cs_give_desc + itemInfo.item_name;
                }
                else
                {
                    dgvRow.Cells[cs_item_name].Value = itemInfo.item_name;
                }
                dgvRow.Cells[cs_item_qty].Value = itemInfo.item_qty;
                // Price and amount cells first show the parked real_prc and real_amt; the member
                // branch below and the rounding block may overwrite them.
                dgvRow.Cells[cs_org_price].Value = BizCommon.FormatPrice(itemInfo.org_prc);
                dgvRow.Cells[cs_sale_price].Value = BizCommon.FormatPrice(itemInfo.real_prc.Value);
                //业务员  
                dgvRow.Cells[cs_sale_man].Value = itemInfo.sale_man;
                dgvRow.Cells["sale_manname"].Value = BizSysOper.GetSaleManName(itemInfo.sale_man);
                dgvRow.Cells[cs_sale_amt].Value = itemInfo.real_amt.Value.ToString("0.00");
                string specType = itemInfo.spec_type;
                // For SaleType "60", an item with no spec_type shows the recalculated sale type in
                // the discount text; otherwise the parked spec_type is used.
                if (salePrice.SaleType == "60")
                {
                    specType = !string.IsNullOrEmpty(itemInfo.spec_type) ? itemInfo.spec_type : salePrice.SaleType;
                }
                dgvRow.Cells["discount_info"].Value = BizCommon.GetSpectype(specType);
                if (!string.IsNullOrWhiteSpace(itemInfo.spec_type))
                {
                    dgvRow.Cells[cs_spec_type].Value = itemInfo.spec_type;
                }
                else
                {                    
                    dgvRow.Cells[cs_spec_type].Value = salePrice.SaleType;
                }

                // The promotion sheet cell comes from master_id for SaleType "40", otherwise from
                // the recalculated promotion sheet, and lastly from the parked spec_sheet.
                if (salePrice.SaleType == "40")
                {
                    //交易促销
                    dgvRow.Cells["SpecSheet"].Value = itemInfo.master_id;
                }
                else if (!string.IsNullOrWhiteSpace(salePrice.SaleSheet_no))
                {
                    dgvRow.Cells["SpecSheet"].Value = salePrice.SaleSheet_no;
                }
                else
                {
                    dgvRow.Cells["SpecSheet"].Value = itemInfo.spec_sheet;
                }
                if (!string.IsNullOrWhiteSpace(itemInfo.spec_type))
                {
                    //会员
                    if (itemInfo.spec_type == "SI" || itemInfo.spec_type == "SC" || itemInfo.spec_type=="SP")
                    {
                        dgvRow.Cells[cs_sale_price].Value = salePrice.Price.Value;
                        dgvRow.Cells[cs_sale_amt].Value = total_amt;
                        dgvRow.Cells[cs_spec_type].Value = salePrice.SaleType;
                    }
                }
                // The per-unit roundAmt is scaled by the quantity; the single-item rounding below
                // may replace it.
                dgvRow.Cells[cs_round_amt].Value = salePrice.roundAmt * UtilityHandler.ToDecimal(dgvRow.Cells[cs_item_qty].Value);
                dgvRow.Cells["item_size"].Value = itemInfo.item_size;
                dgvRow.Cells[cs_item_memo].Value = itemInfo.sale_memo;
                dgvRow.Cells[cs_bi_item].Value = itemInfo;
                //记录商品来自那个子模块
                dgvRow.Cells["shopAttributeEx"].Value = "";
                //子模块记录的商品备注
                if (itemInfo.sale_memo.Contains("金额修改"))
                {
                    dgvRow.Cells["shopAttributeEx"].Value = "[金额修改]";
                    itemInfo.sale_memo = itemInfo.sale_memo.Replace("金额修改", "");
                    dgvRow.Cells[cs_memo].Value = itemInfo.sale_memo;
                }

                #region 以单品单价计算的销售（按照商品金额合计计算）
                //商品单价计算方式为单品计算
                if (IsMoneyRudPriceAmt == "2")
                {
                    //计算优惠后商品单品最小合计
                    total_amt = UtilityHandler.ToDecimal(dgvRow.Cells[cs_item_qty].Value)
                        * UtilityHandler.ToDecimal(dgvRow.Cells[cs_sale_price].Value);
                    //计算后的金额
                    bool isRound = false;
                    //四舍五入到分后单品合计
                    decimal pos_Money = BizPrice.GetPosdecimal(total_amt);
                    //如果实际销售额不等于按照依照金额重新计算的后的销售额
                    //这里商品金额一单品计算为准，所以按照金额重新计算的公示为反向计算
                    //解决PC端后台反向计算的问题
                    if (pos_Money != total_amt)
                    {
                        dgvRow.Cells[cs_round_amt].Value = total_amt - pos_Money;
                        isRound = true;
                    }
                    //按照商品价格判断，如果商品没有整单折扣，则抹零按商品汇总处理
                    //如果没有整单的优惠并且抹零选项选着按照单品金额，则更改标记
                    if (isRound && moneyround != "0")
                    {
                        salePrice.SaleType = "20";                            
                        //标记价格优惠种类
                        dgvRow.Cells[cs_spec_type].Value = salePrice.SaleType;
                        //标记优惠类型
                        dgvRow.Cells["discount_info"].Value = BizCommon.GetSpectype(salePrice.SaleType);                            
                    }
                }
                #endregion
                dgvRow.Cells[cs_isEighteen].Value = itemInfo.isEighteen;
                // Weighed flags 01, 02 and 05 use weight formatting and all others use quantity
                // formatting; this runs last so the calculations above read the unformatted value.
                if (itemInfo.item_flag == "01" || itemInfo.item_flag == "02" ||itemInfo.item_flag=="05")
                    dgvRow.Cells[cs_item_qty].Value = BizCommon.FormatWeight(itemInfo.item_qty);
                else
                    dgvRow.Cells[cs_item_qty].Value = BizCommon.FormatQty(itemInfo.item_qty);
                // flowId advances only when the row was fully written; an exception leaves it
                // unchanged, so the next item overwrites the same row.
                flowId++;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        /// <summary>
        /// Keeps at least one empty row after the last filled row, then recounts totals from the
        /// grid. For example, 5 rows with flowId 5 (4 filled) adds 5 more rows. It must run after
        /// the items are added so that StatisTotal sees them all.
        /// </summary>
        private void AfterAddFetchSaleItem()
        {
            if (flowId >= dgvSaleDetail.Rows.Count)
            {
                dgvSaleDetail.Rows.Add(5);
                dgvSaleDetail.Update();
                dgvSaleDetail.Refresh();
            }
            this.StatisTotal();
        }

        /// <summary>
        /// Handler for the shortage dialog; each item it raises goes through the same path as an
        /// in-stock item.
        /// </summary>
        private void AddItemBuy(pos_bi_item pItem)
        {
            this.IsReMark(pItem);
            this.AddFetchSaleItem(pItem, isIntegral);
        }

        #region 条码处理
        /// <summary>
        /// 条码备注处理
        /// </summary>
        /// <param name="pItem"></param>
        private void IsReMark(pos_bi_item pItem)
        {
            if (!string.IsNullOrEmpty(pItem.sale_memo))
            {
            }
        }
        #endregion



        /// <summary>
        /// Logging and the video message are attempted first; a failure there is only logged and
        /// does not stop the lock.
        /// </summary>
        private void LockWin()
        {
            try
            {
                BizLog.AddLog(new pos_log() { oper_type = UtilityHandler.ToStringEx((int)LogType.LockWin) });
                DJVideo.SendVideoMsg(LogType.LockWin, "锁屏", HorizontalAlign.Center, 40);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            // The lock-check timer is stopped while the modal lock form is open. The callback
            // assigned to FrmLockClose turns it back on, and the form is disposed after the dialog
            // returns.
            this.tmrChkLock.Enabled = false;
            FrmLock f = new FrmLock();
            f.FrmLockClose = new Action(frmLockBack);
            f.ShowDialog();
            f.Dispose();
        }
        private void frmLockBack()
        {
            this.tmrChkLock.Enabled = true;
        }

        #region 退货

        /// <summary>
        /// Switches to return mode only from Sale or Booking with an empty sale, marking the sheet
        /// label in red. Fetch mode is refused with a message, and any other mode, including Return
        /// itself, calls ResetSale instead.
        /// </summary>
        private void RetrunGs()
        {
            if (sellWay == SellWay.Fetch)
            {
                MessageBoxEx.Show(this, "您正在取货，请结算商品后再退货！");
            }
            else if (sellWay == SellWay.Sale || sellWay == SellWay.Booking)
            {
                //切换成退货，如果有商品需要先提示清空退货才行
                if (isSale())
                {
                    MessageBoxEx.Show(this, "当前有商品在销售，不能变为商品退货");     
                    return;
                }
                else
                {
                    sellWay = SellWay.Return;
                    lblMianSheetno.Text = "退货单号:";
                    lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);
                }

            }
            else
            {
                this.ResetSale();
            }
        }
        #endregion

        #endregion


    }
}
