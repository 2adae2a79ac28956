/*
 * Loads a stored pre-order into the form's sale cart and applies special gift rules to that cart.
 * AddOrderItem first sets the member context (vipInfo, vipType, isIntegral), because the price
 * lookup in its loop reads those fields. It then turns each detail line into a UserItem in
 * listUserItem, checking server stock, refreshing the grid and recomputing totals after every
 * line. SpecOrderGive_Instance makes three passes over the gift rules, and
 * SpecOrderGive_Instance_SendShop takes quantity off existing cart lines to add gift rows.
 * CancelVipInfo clears the member state and re-prices the cart.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Linq;

using MILELOR.Cloud.POS;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Utility;
using MILELOR.DBUtility;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMainAI : FrmBase
    {
        #region 子购物项

        /// <summary>
        /// 加载预单信息
        /// </summary>
        /// <param name="lstDetails"></param>
        /// <param name="vip_info"></param>
        /// <param name="master"></param>
        private void AddOrderItem(List<pos_detail> lstDetails, vip_infoResult vip_info,pos_masterorderResult master)
        {

            // A failure on any line goes to the single catch below, which resets the whole sale
            // instead of keeping a partly loaded order.
            try
            {
                // The payment panel is hidden so the cart can be seen while the pre-order lines
                // are added.
                if (this.panlPayDisplay.Visible)
                    this.panlPayDisplay.Visible = false;
                // The pickup flag, member and master record are stored on the form so its other
                // methods can read them after loading.
                isPickUpOrder = true;
                vipInfo = vip_info;
                _master = master;

                // An empty remark becomes the pickup marker alone, and a remark "A" becomes "A|"
                // followed by the marker.
                strReMark = strReMark.ToStringEx(true) == "" ? "PC取货" : strReMark + "|PC取货";
                //检查是不是会员
                if (vipInfo != null)
                {
                    // Only the exact value "1" turns point accrual on; any other value, including
                    // null, turns it off.
                    isIntegral = (vipInfo.is_integral == "1" ? true : false);
                    vipType = vipInfo.viptype_no;


                    lblVipNo.Text = vipNo = vipInfo.vip_no;
                    // A missing points or balance value is shown as "0.00" rather than left blank.
                    lblvipIntegral.Text = vipInfo.vip_integral == null ? "0.00" : vipInfo.vip_integral.Value.ToString("0.00");

                    lblvipMoeny.Text = vipInfo.spare_amt == null ? "0.00" : vipInfo.spare_amt.Value.ToString("0.00");
                    lblVipName.Text = vipInfo.vip_name;
                    ShowDisplay.ShowDisVipInfo(vipInfo);//显示会员信息

                }
                var info = new BizItemInfo();
                foreach (var pos_detail in lstDetails)
                {
                    // Catalog data is read by soft id and item id, then most fields are
                    // overwritten from the pre-order detail below.
                    var itemNo = info.GetItemInfo(SysPara.softid, pos_detail.item_id.ToIntEx());
                    var item = new bi_item();
                    item = itemNo;
                    item.item_id = pos_detail.item_id.ToIntEx();
                    // The price result is used here only to decide the spec flag; the line's sale
                    // price comes from the stored real_prc further down.
                    SalePriceRet priceRet = BizPrice.GetSalePrice(item, this.sheetNo, pos_detail.unit_type, vipType, isIntegral, 0, vipInfo);
                    // haveSpec is set only when the limit quantity is positive, the limit type is
                    // 1 and the detail line carries a spec sheet.
                    if (priceRet.Limit_Qty > 0 && priceRet.Limit_Type == 1 && !string.IsNullOrEmpty(pos_detail.spec_sheet))
                    {
                        item.haveSpec = true;
                    }
                    if (pos_detail.is_itemcs == "2")
                    {
                        item.item_name = "[特价打包]" + itemNo.item_name;
                    }
                    else
                    {
                        item.item_name = itemNo.item_name;
                    }
                    item.item_name = itemNo.item_name;
                    item.item_barcode = pos_detail.input_bar;
                    item.unit_no = pos_detail.unit_no;
                    item.vip_prc = pos_detail.vip_prc;
                    item.add_pri = pos_detail.add_amt.ToStringEx();
                    item.item_size = pos_detail.item_size;
                    item.brand_no = pos_detail.brand_no;
                    item.item_subno = itemNo.item_subno;
                    item.org_prc = pos_detail.org_prc.ToDecimal();
                    // The absolute value loads a stored quantity of -2 as 2.
                    var itemQty = Math.Abs(pos_detail.sub_qty.ToDecimal());
                    item.item_qty = itemQty;
                    // A line earns points only when the catalog item allows it and the current
                    // member does too.
                    item.is_integral = (itemNo.is_integral == "1" && isIntegral) ? "1" : "0";

                    var oUserItem = new UserItem(UserItem.Style.SaleCm_Style, item, null);
               
                    // Detail lines with is_itemcs "2" are flagged as special package lines on the
                    // cart item.
                    if (pos_detail.is_itemcs == "2")
                    {
                        oUserItem.itemInfo.itemcs_flag = "1";
                    }
                    oUserItem.sale_memo = pos_detail.sale_memo;
           
                    // The stored real price and real amount are used as they are, so the cart
                    // matches the pre-order and is not re-priced.
                    oUserItem.sale_prc = pos_detail.real_prc.ToDecimal();
                    oUserItem.is_integral = item.is_integral;
                    oUserItem.item_qty = item.item_qty;
                    
                    if (SysPara.Trade == MILELOR.Cloud.POS.Model.PosTrade.Clothing)
                    { 
                        oUserItem.colorId=pos_detail.color_id;
                        oUserItem.cmId=pos_detail.cm_id;
                        oUserItem.colorName=pos_detail.color_name;
                        oUserItem.cmName = pos_detail.cm_name;
                    }
                    
                    
                    //是业务员是否必录 在设置了的情况下给用户列表里赋值
                    string isAlone = BizSystem.GetValue(SysIds.PosMustInputToItem);
                    // If either setting is "1", the salesperson is kept on each line; otherwise it
                    // goes into the form-level saleMan. Either way the label shows the last
                    // non-empty salesperson.
                    string isToTot = BizSystem.GetValue(SysIds.PosMustInputItemNo);
                    if (!string.IsNullOrEmpty(pos_detail.sale_man))
                    {
                        if (isAlone == "1" || isToTot == "1") // 必录检查
                        {
                            oUserItem.SaleMan = pos_detail.sale_man;
                            lblSaleMan.Text =  oUserItem.SaleManName = BizSysOper.GetSaleManName(pos_detail.sale_man);
                        }
                        else
                        {
                            saleMan = pos_detail.sale_man;
                            lblSaleMan.Text = BizSysOper.GetSaleManName(pos_detail.sale_man);
                        }
                    }
                    oUserItem.SpecSheet = pos_detail.spec_sheet;
                    oUserItem.SpecType = pos_detail.spec_type;
                    
                    oUserItem.unit = item.unit_no;
                    
                    oUserItem.org_prc = item.org_prc;
                    oUserItem.add_amt = pos_detail.add_amt.ToDecimal();
                    oUserItem.sale_amt = pos_detail.real_amt.ToDecimal();
                    oUserItem.unit_type = pos_detail.unit_type;

                    oUserItem.ButtonLostColor = Color.FromArgb(242, 233, 230);
                    oUserItem.ButtonGotColor = Color.FromArgb(250, 234, 200);

                    oUserItem.Width = this.pnlSaleDetail.Width;
                    oUserItem.Dock = DockStyle.Top;
                    oUserItem.BorderType = DockStyle.Bottom;

                    // The handler is removed before it is added, so a control is never subscribed
                    // twice.
                    oUserItem.Click -= new EventHandler(saleItem_Click);
                    oUserItem.Click += new EventHandler(saleItem_Click);

                    // Box-unit lines ("B") are turned into base units for the stock check, so 3
                    // boxes with a unit factor of 12 are compared as 36.
                    decimal iNum = item.item_qty;
                    if (pos_detail.unit_type == "B") iNum = item.item_qty * item.unit_factor;
                    var isStockCheck = BizSystem.GetValue(SysIds.IsCheckStock);
                    // Stock is checked only when the setting is "1", the POS is online and the
                    // item is stock-managed.
                    if (isStockCheck == "1" && SysPara.Net)
                    {
                        if (itemNo.stock_flag == "1") // 管库存
                        {
                            var oBll = new BizStock();
                            Result oResult = oBll.GetSerStockNum(itemNo.item_id.ToStringEx());
                            if (oResult.bResult)
                            {
                                decimal nqty = oResult.oResult.ToDecimal();
                                // Items with item_flag "01" and items with cs_flag "05" skip the
                                // quantity comparison.
                                if (itemNo.item_flag != "01" && itemNo.cs_flag != "05") //不是称重 不是特价打包
                                {
                                    // A shortage on any line calls ResetSale(0) and returns, so no
                                    // later lines are loaded.
                                    if (iNum > nqty)
                                    {
                                        MessageBoxEx.Show(itemNo.item_name + "商品库存不足", "");
                                        ResetSale(0);
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                // Failing to read stock is handled the same way as a shortage.
                                MessageBoxEx.Show("库存无法获取，可能访问服务器错误", "");
                                ResetSale(0);
                                return;
                            }
                        }
                    }
                    var iTop = oUserItem.Height;
                    // Each new line becomes the current row, and the grid and totals are refreshed
                    // once per line, not once at the end.
                    listUserItem.Add(oUserItem);

                    this.paenEx = oUserItem;
                    ReflashDataGridView();
                    lblMsg.Text = "名称:【" + item.item_name + "】条码:【" + item.item_barcode + "】价格:￥:" + item.sale_prc.ToString("F2");
                    StatisTotal(true);

                    // In drug-restricted sales in the medicine trade, a non-"0" poison flag counts
                    // the line toward poisonQty.
                    string isPoison = GetPoisonFlag(item.poison_flag);
                    if (sellWay == SellWay.DrugMZSale && SysPara.Trade == MILELOR.Cloud.POS.Model.PosTrade.Medicine && isPoison != "0")
                        poisonQty++;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and the sale is reset, so no partial order stays in the cart.
                Log.WriteLog(typeof(FrmMainAI), ex);
                MessageBoxEx.Show("预单加载失败", "");
                ResetSale(0);
            }
        }

        private void tmrKeybd_Tick(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// 获取预单号
        /// </summary>
        private void GetYDSheetNo()
        {
            // A fresh pre-order number is fetched and shown in the sheet number label.
            this.ydSheetNo = BizCommon.GetYDSheetNo();
            lblSheetNo.SetText(this.ydSheetNo);
        }

        /// <summary>
        /// Does nothing unless isCancelVip is set; otherwise it drops the member, points flag and
        /// member type, then re-prices every line without member pricing.
        /// </summary>
        private void CancelVipInfo()
        {
            try
            {
                if (this.isCancelVip)
                {
                    this.vipInfo = null;
                    this.isIntegral = false;
                    this.vipType = string.Empty;

                     // 标签赋值
                     Invoke(new ThreadStart(() =>
                     {
                         lblVipNo.Text = this.vipNo = string.Empty;
                         lblvipIntegral.Text = "0";
                         lblvipMoeny.Text = "0.00";
                         lblVipName.Text = string.Empty;
                     }));
                     // The limit-price path is used only when limit prices exist; otherwise the
                     // plain re-pricing runs.
                     if (BizPrice.GetIsExistLimitPrc())
                         NewSetPricePrc();
                     else
                         SetPricePrc();
                     ShowDisplay.ShowDisVipInfo(null);
                }
            }
            catch(Exception e)
            {
                // Only the message is logged, and the member fields cleared before the failure
                // stay cleared.
                Log.WriteLog(typeof(FrmMainAI),e.Message); 
            }
        }
        /// <summary>
        /// Rules are applied in three passes by clsbrand_flag: "0" sorted by sheet_no, then "1",
        /// then "2". Each rule works on the value returned by CopyValue, and each pass sees the
        /// cart as changed by earlier passes.
        /// </summary>
        private void  SpecOrderGive_Instance(SpecGiveResult  giveResult)
        {
            try
            {
                // A failed rule lookup leaves the cart unchanged and skips the totals
                // recalculation.
                if (!giveResult.bResult)
                    return;
                //先同类赠品
                foreach (var tmp_give in (from t in giveResult.EvevGiveList where t.clsbrand_flag == "0" orderby t.sheet_no select t).ToList())
                {
                    var oEvenGive = BizSpecGiveInstance.Instance.CopyValue<EvenGive,EvenGive>(tmp_give);
                    
                    // EvenGive_Spec fills this map with cart line Order keys and the quantity to
                    // give away from each line.
                    Dictionary<int, decimal> flowIdDic=new Dictionary<int, decimal>();
                    BizSpecGiveInstance.Instance.EvenGive_Spec(oEvenGive, listUserItem,flowIdDic);
                    //批量拆分赠品并送给对应的流水号商品
                    SpecOrderGive_Instance_SendShop(oEvenGive,flowIdDic);
                    BizSpecGiveInstance.Instance.EvenGive_Spec_AddAmt(oEvenGive, listUserItem);
                }
                //再跨品赠
                var NoSameList = (from t in giveResult.EvevGiveList where t.clsbrand_flag == "1" select t).ToList();
                foreach (var tmp_give in NoSameList)
                {
                    var oEvenGive = BizSpecGiveInstance.Instance.CopyValue<EvenGive, EvenGive>(tmp_give);
                    Dictionary<int, decimal> flowIdDic = new Dictionary<int, decimal>();
                    BizSpecGiveInstance.Instance.EvenGive_Spec(oEvenGive, listUserItem, flowIdDic);
                    //批量拆分赠品并送给对应的流水号商品
                    SpecOrderGive_Instance_SendShop(oEvenGive, flowIdDic);
                    BizSpecGiveInstance.Instance.EvenGive_Spec_AddAmt(oEvenGive, listUserItem);
                }

                //金额折扣
                var ItemDiscountList = (from t in giveResult.EvevGiveList where t.clsbrand_flag == "2" select t).ToList();
                foreach (var tmp_give in ItemDiscountList)
                {
                    var oEvenGive = BizSpecGiveInstance.Instance.CopyValue<EvenGive, EvenGive>(tmp_give);
                    Dictionary<int, decimal> flowIdDic = new Dictionary<int, decimal>();
                    BizSpecGiveInstance.Instance.EvenGive_Spec(oEvenGive, listUserItem, flowIdDic);
                    //批量拆分赠品并送给对应的流水号商品
                    SpecOrderGive_Instance_SendShop(oEvenGive, flowIdDic);
                    BizSpecGiveInstance.Instance.EvenGive_Spec_AddAmt(oEvenGive, listUserItem);
                }
                // Totals are recomputed once, after all three passes.
                StatisTotal(true);
            }
            catch (Exception er)
            {
                Log.WriteLog(typeof(FrmMainAI), er);
                // Totals are recomputed on failure too, so the shown total matches whatever lines
                // were already changed.
                StatisTotal(true);
                MessageBoxEx.Show("赠品规则应用失败", "");
            }
        }

        /// <summary>
        /// For each line in the map, the given quantity is taken off the matching cart line and a
        /// separate gift row is added. An empty map adds nothing.
        /// </summary>
        private void SpecOrderGive_Instance_SendShop (EvenGive tmpGive,Dictionary<int,decimal> flowIdDic)
        {
            if(flowIdDic.Any())
            {
                foreach(var dic in flowIdDic)
                {
                    var tmpUser= listUserItem.FirstOrDefault(t => t.Order == dic.Key);
                    tmpUser.item_qty = tmpUser.item_qty-dic.Value.ToDecimal();
                    // A line priced 10 with quantity 5 and 2 given ends at quantity 3 and amount
                    // 30.
                    tmpUser.sale_amt=tmpUser.sale_prc*tmpUser.item_qty;
                    var p=new DalItemInfo();
                    var oItemInfo =p.GetItemInfo(SysPara.softid, tmpUser.itemInfo.item_id.ToString());

                    // The rule's add amount is spread over the given units: an addAmt of 6 over 2
                    // units gives 3 per unit.
                    decimal singleAmt=tmpGive.addAmt/dic.Value.ToDecimal();

                    // The gift row is tied to the rule's sheet number and carries the given
                    // quantity and per-unit add amount.
                    this.AddDataGridView(oItemInfo, "B0", tmpGive.sheet_no, false,dic.Value.ToDecimal(), singleAmt);
                    ReflashDataGridView();
                }
            }
            
        }
        #endregion
     
    }
}
