/*
 * Loads a pick-up order into the sales screen, clears member details on request, and applies
 * buy-and-give promotions to the rows already on screen. AddOrderItem stores the order master and
 * member, and in mall trade with the pack setting on it folds special-pack lines into one summary
 * row per pack. It then builds a UserItem for each row, checks server stock, appends the row to
 * listUserItem and refreshes the totals. SpecOrderGive_Instance runs the give rules in three
 * groups by clsbrand_flag, and SpecOrderGive_Instance_SendShop moves the marked gift quantities
 * out of the sale rows into new gift rows. These methods share form state such as listUserItem,
 * vipInfo, isIntegral, vipType and the salesman fields.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WindowsInput;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 销售主界面
    /// </summary>
    public partial class FrmMain : FrmBase
    {
        /// <summary>
        /// Rows are appended in the order of the list it builds. If the stock check fails, it shows
        /// a message, calls ResetSale and returns at that row; rows before it were already added to
        /// listUserItem.
        /// </summary>
        private void AddOrderItem(List<pos_detail> lstDetails, MILELOR.Cloud.POS.Model.vip_infoResult vip_info, MILELOR.Cloud.POS.Model.pos_masterorderResult master)
        {
            try
            {
                // Hides the payment panel so the sale detail list is on screen while the rows are
                // added.
                if (panlPayDisplay.Visible)
                    UIHelper.SetControlVisible(panlPayDisplay, false, false);
                // isPickUpOrder is set before any row is built, so the rest of the form treats the
                // sale as a pick-up order from the start.
                isPickUpOrder = true; _master = master;
                vipInfo = vip_info;
                // Tags the remark with the pick-up marker. An empty remark becomes the marker
                // alone, and "abc" becomes "abc|PC取货". Calling this again on the same sale adds
                // the tag a second time.
                strReMark = Utils.ToStringEx(strReMark, true) == "" ? "PC取货" : strReMark + "|PC取货";

                #region 赋值会员信息
                // With no member, the member fields and labels from before are left as they are.
                if (vipInfo != null)
                {
                    if (vipInfo.is_integral == "1") isIntegral = true; else isIntegral = false;
                    vipType = vipInfo.viptype_no;
                    vipNo = vipInfo.vip_no;
                    UIHelper.SetText(lblVipNo, vipInfo.vip_no);
                    // A missing points or balance value shows as "0.00".
                    string vipIntegral = vipInfo.vip_integral.HasValue ? vipInfo.vip_integral.Value.ToString("0.00") : "0.00";
                    UIHelper.SetText(lblvipIntegral, vipIntegral);
                    string vipMoeny = vipInfo.spare_amt.HasValue ? vipInfo.spare_amt.Value.ToString("0.00") : "0.00";
                    UIHelper.SetText(lblvipMoeny, vipMoeny);
                    UIHelper.SetText(lblVipName, vipInfo.vip_name);
                    MILELOR.Cloud.POS.Pub.ShowDisplay.ShowDisVipInfo(vipInfo);
                }
                #endregion

                MILELOR.Cloud.POS.BLL.BizItemInfo itemInfo = new MILELOR.Cloud.POS.BLL.BizItemInfo();
                List<pos_detail> lstAllDetail = new List<pos_detail>();


                // Pack lines are folded only when the show-main-only setting is on and the trade
                // is MALL. Otherwise the lines pass through unchanged.
                if (SysPara.Instance.setupOpSet.IsTJDBOnlyShowMain && SysPara.Trade == PosTrade.MALL)
                {
                    // Renumbers sheet_sort from 1 across the folded list so that the row numbers
                    // stay consecutive after pack lines are merged.
                    int dbItem_sort = 1;
                    pos_detail dbNew;

                    //统计出有多少打包特价
                    Dictionary<int, decimal> dicPackQtys = new Dictionary<int, decimal>();
                   // Lists the distinct pack numbers of lines with is_itemcs "2".
                   List<int> lstPackNo= lstDetails.FindAll(p => p.is_itemcs == "2").Select(p => p.pack_no).Distinct().ToList();



                    if (lstPackNo?.Count > 0)
                    {
                        foreach (int pno in lstPackNo)
                        {
                            // Counts how many times each pack was sold, using the lines of that
                            // pack whose item_id equals the first line's item_id. For example,
                            // pack 7 with lines A, B, A, B counts 2.
                            List<pos_detail> tmpPackItemOn = lstDetails.FindAll(p =>
                            {
                                if (p.pack_no == pno)
                                    return p.item_id == lstDetails.Find(pp => pp.pack_no == pno).item_id;
                                else
                                    return false;
                            });
                            // Keys come from a distinct list, so Add never meets a key twice here.
                            dicPackQtys.Add(pno, tmpPackItemOn.Count);
                        }
                    }

                    List<int> dbDistinctPack = new List<int>();

                    foreach (var item in lstDetails)
                    {
                        if (item.is_itemcs == "2")
                        {
                            // Only the first line of each pack makes a summary row. dbDistinctPack
                            // records the packs already seen, so that pack's later lines are
                            // skipped.
                            if (dbDistinctPack.FindAll(p => p == item.pack_no)?.Count == 0)
                            {
                                // If no pack master is found, no summary row is made. The pack is
                                // still marked as seen on the next step, so all its lines are
                                // dropped from the list.
                                bi_item itemMain = bizSpecPackMaster.GetSpecPackMaster(item.pack_no);
                                if (itemMain != null)
                                {
                                    // Falls back to a quantity of 1 when the pack was not counted.
                                    decimal tmpQty = 1;
                                    if (dicPackQtys.ContainsKey(item.pack_no)) tmpQty = dicPackQtys[item.pack_no];
                                    dbNew = new pos_detail();
                                    // This flag makes the row loop below read the pack master
                                    // instead of item data, and skip the price check.
                                    dbNew.IsTJDBOnlyShowMain = true;
                                    dbNew.sheet_no = item.sheet_no;
                                    dbNew.sheet_sort = dbItem_sort;
                                    dbNew.unit_type = item.unit_type;
                                    dbNew.brand_name = item.brand_name;
                                    dbNew.brand_no = item.brand_no;
                                    dbNew.item_barcode = itemMain.item_barcode;
                                    dbNew.is_itemcs = "2";
                                    dbNew.item_name = itemMain.item_name;
                                    // The summary row carries the pack number as its item id.
                                    dbNew.item_id = item.pack_no;
                                    dbNew.oper_date = item.oper_date;
                                    dbNew.input_bar = item.input_bar;
                                    dbNew.sell_way = item.sell_way;
                                    dbNew.unit_no = itemMain.unit_no;
                                    dbNew.unit_pack = 1;
                                    dbNew.sub_qty = tmpQty;
                                    dbNew.org_prc = itemMain.sale_prc;
                                    dbNew.real_prc = itemMain.sale_prc;
                                    // Amounts are the pack count times the pack sale price. For
                                    // example, 2 × 30.00 gives 60.00 for both the original and the
                                    // real amount.
                                    dbNew.org_amt = tmpQty * itemMain.sale_prc;
                                    dbNew.real_amt = tmpQty * itemMain.sale_prc;
                                    dbNew.item_subno = itemMain.item_subno;
                                    dbNew.pack_no = item.pack_no;
                                    lstAllDetail.Add(dbNew);
                                    dbItem_sort++;
                                }
                                dbDistinctPack.Add(item.pack_no);
                            }
                        }
                        else
                        {
                            // Lines that are not packs keep their own object and only get a new
                            // sheet_sort, so the caller's objects are changed.
                            item.sheet_sort = dbItem_sort;
                            lstAllDetail.Add(item);
                            dbItem_sort++;
                        }
                    }
                }
                else
                {
                    lstAllDetail.AddRange(lstDetails);
                }



                foreach (pos_detail details in lstAllDetail)
                {
                    bi_item itemDtl = null;
                    // Summary rows read the pack master by pack number. All other rows read item
                    // data by softid and item id.
                    if (details.IsTJDBOnlyShowMain)
                    {
                        itemDtl = bizSpecPackMaster.GetSpecPackMaster(details.pack_no);
                    }
                    else
                    {
                        itemDtl = itemInfo.GetItemInfo(SysPara.softid, Utils.ToIntEx(details.item_id));
                    }
                    // item is pointed at the looked-up object itemDtl, so every later write to
                    // item also changes itemDtl.
                    bi_item item = new bi_item();
                    item = itemDtl;
                    item.item_id = Utils.ToIntEx(details.item_id);
                    if (!details.IsTJDBOnlyShowMain)
                    {
                        // The price result is used only to set haveSpec. This happens when there
                        // is a limit quantity above zero, limit type 1 and a special sheet on the
                        // line.
                        SalePriceRet salePriceRet = BizPrice.GetSalePrice(item,
                            sheetNo, details.unit_type, vipType, isIntegral, 0M, vipInfo, 0M, false);
                        if (salePriceRet.Limit_Qty > 0 && salePriceRet.Limit_Type == 1 && !string.IsNullOrEmpty(details.spec_sheet))
                        {
                            item.haveSpec = true;
                        }
                    }
                    // The name gets the special-pack prefix only when the folding setting is off.
                    // With the setting on but a trade other than MALL, lines are neither folded
                    // nor prefixed.
                    if (details.is_itemcs == "2" && !SysPara.Instance.setupOpSet.IsTJDBOnlyShowMain)
                    {
                        item.item_name = "[特价打包]" + itemDtl.item_name;
                    }
                    else
                    {
                        item.item_name = itemDtl.item_name;
                    }
                    item.item_barcode = details.input_bar;
                    item.unit_no = details.unit_no;
                    item.vip_prc = details.vip_prc;
                    item.add_pri = Utils.ToStringEx(details.add_amt, false);
                    item.item_size = details.item_size;
                    item.brand_no = details.brand_no;
                    item.item_subno = itemDtl.item_subno;
                    item.org_prc = Utils.ToDecimal(details.org_prc);
                    // Quantity is taken as an absolute value, so a line of -3 shows as 3.
                    item.item_qty = Math.Abs(Utils.ToDecimal(details.sub_qty));
                    // A row earns points only when both the item and the member allow points.
                    item.is_integral = (itemDtl.is_integral == "1"
                        && isIntegral) ? "1" : "0";
                    var itemEx = new MILELOR.Cloud.POS.ControlEx.UserItem(ControlEx.UserItem.Style.SaleItemAdd, item, null);
                    if (details.is_itemcs == "2")
                    {
                        itemEx.itemInfo.itemcs_flag = "1";
                    }
                    itemEx.IsTJDBOnlyShowMain = details.IsTJDBOnlyShowMain;
                    // Price, quantity and amount come from the order line as stored, not from the
                    // price looked up above.
                    itemEx.sale_prc = Utils.ToDecimal(details.real_prc);
                    itemEx.is_integral = item.is_integral;//自研增加行赠送积分
                    itemEx.item_qty = item.item_qty;
                    // Color and size fields are copied only in shoe trade.
                    if (SysPara.Trade == PosTrade.SHOE)
                    {
                        itemEx.colorId = details.color_id;
                        itemEx.cmId = details.cm_id;
                        itemEx.colorName = details.color_name;
                        itemEx.cmName = details.cm_name;
                    }

                    string IsInputSaleMan = MILELOR.Cloud.POS.BLL.BizSystem.GetValue(SysIds.PosMustInputToItem, false);//商品做指定导购
                    string IsInputSaleManNo = MILELOR.Cloud.POS.BLL.BizSystem.GetValue(SysIds.PosMustInputItemNo, false);//商品指定某导购
                    // If either salesman setting is "1", the salesman is stored on the row.
                    // Otherwise it becomes the form-wide saleMan, and each later line that names a
                    // salesman overwrites it.
                    if (!string.IsNullOrEmpty(details.sale_man))
                    {
                        if (IsInputSaleMan == "1" || IsInputSaleManNo == "1")
                        {
                            itemEx.SaleMan = details.sale_man;
                            itemEx.SaleManName = lblSaleMan.Text = BizSysOper.GetSaleManName(details.sale_man);
                        }
                        else
                        {
                            saleMan = details.sale_man;
                            UIHelper.SetText(lblSaleMan, BizSysOper.GetSaleManName(details.sale_man));
                        }
                    }

                    itemEx.sale_memo = details.sale_memo;
                    itemEx.SpecSheet = details.spec_sheet;//特卖单
                    itemEx.SpecType = details.spec_type;//特卖类型
                    itemEx.unit = item.unit_no;
                    itemEx.org_prc = item.org_prc;
                    itemEx.add_amt = Utils.ToDecimal(details.add_amt);
                    itemEx.sale_amt = Utils.ToDecimal(details.real_amt);
                    itemEx.unit_type = details.unit_type;//主子单位
                    itemEx.ButtonLostColor = Color.FromArgb(242, 233, 230);
                    itemEx.ButtonGotColor = Color.FromArgb(250, 234, 200);
                    itemEx.Width = pnlSaleDetail.Width;
                    itemEx.Dock = DockStyle.Top;
                    itemEx.BorderType = DockStyle.Bottom;
                    // Removing the handler before adding it keeps the click from being wired
                    // twice.
                    itemEx.Click -= new EventHandler(saleItem_Click);
                    itemEx.Click += new EventHandler(saleItem_Click);
                    // Converts the quantity to main units for the stock check. For unit_type "B"
                    // it is multiplied by unit_factor, so 2 × 12 becomes 24.
                    decimal tmpMainQty = item.item_qty;
                    if (details.unit_type == "B") tmpMainQty = item.item_qty * item.unit_factor;

                    string TryCalStock = MILELOR.Cloud.POS.BLL.BizSystem.GetValue(SysIds.IsCheckStock, false);
                    // Stock is checked only when the stock setting is "1", SysPara.Net is on and
                    // the item has stock_flag "1".
                    if (TryCalStock == "1" && SysPara.Net)//所有门店卡控
                    {
                        //服务器类型卡库存
                        if (item.stock_flag == "1")
                        {
                            MILELOR.Cloud.POS.BLL.BizStock bizStock = new MILELOR.Cloud.POS.BLL.BizStock();
                            MILELOR.Cloud.POS.Model.Result r = bizStock.GetSerStockNum(Utils.ToStringEx(item.item_id));
                            if (r.bResult)
                            {
                                decimal barNum = Utils.ToDecimal(r.oResult);
                                // Items with item_flag "01" or cs_flag "05" get stock back but are
                                // never compared with it.
                                if (item.item_flag != "01" && item.cs_flag != "05")//服务卡实物商品
                                {
                                    if (tmpMainQty > barNum)
                                    {
                                        MessageBoxEx.Show(this, item.item_name + "商品库存不足", "", false);
                                        ResetSale();
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                //无法获取库存
                                MessageBoxEx.Show(this, "库存无法获取，可能访问服务器错误", "", false);
                                // If the server stock cannot be read, the load stops as it does
                                // for short stock.
                                ResetSale();
                                return;
                            }
                        }
                    }

                    //把控件加上去
                    int height = itemEx.Height;
                    // The new row becomes the current row (paenEx). The grid, message line and
                    // totals are refreshed after each row, not once at the end.
                    listUserItem.Add(itemEx);
                    paenEx = itemEx;
                    ReflashDataGridView();
                    UIHelper.SetText(lblMsg, this, "名称:【" + item.item_name + "】条码:【" + item.item_barcode + "】价格:￥:" + item.sale_prc.ToString("F2"));
                    StatisTotal(true);

                    #region 获取毒品数量
                    string strIsPoison = GetPoisonFlag(item.poison_flag);
                    // Counts restricted items only for integral-order sales in mall trade, one per
                    // row whatever the quantity.
                    if (sellWay == SellWay.ItgOrder && SysPara.Trade == PosTrade.MALL && strIsPoison != "0") poisonQty++;
                    // A pack summary row also adds one for each restricted item among the pack's
                    // detail items.
                    if (sellWay == SellWay.ItgOrder && SysPara.Trade == PosTrade.MALL && item.IsTJDBOnlyShowMain)
                    {
                        List<bi_item> tmpDtail = bizPackDetail.GetPackDetailModels(Utils.ToIntEx(item.item_id));
                        if (tmpDtail?.Count > 0)
                        {
                            foreach (var d in tmpDtail)
                            {
                                strIsPoison = GetPoisonFlag(d.poison_flag);
                                if (strIsPoison != "0") poisonQty++;
                            }
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown; the flag is cleared so that the caller resets
                // the partly loaded order.
                MILELOR.Utility.Log.WriteLog(typeof(FrmMain), ex);
                MessageBoxEx.Show(this, "提货单加载失败:" + ex.Message);
                isPickUpOrder = false;
            }
        }

        /// <summary>
        /// The timer tick has no body, so ticks do nothing.
        /// </summary>
        private void tmrKeybd_Tick(object sender, EventArgs e)
        {

        }

        private void GetYDSheetNo()
        {
            // Fetches a new booking sheet number and shows it in the sheet label.
            ydSheetNo = MILELOR.Cloud.POS.BLL.BizCommon.GetYDSheetNo();
            UIHelper.SetText(lblSheetNo, ydSheetNo);
        }

        /// <summary>
        /// 取消会员信息
        /// </summary>
        private void CancelVipInfo()
        {
            try
            {
                // Does nothing unless isCancelVip is set. It then clears the member fields, resets
                // the labels and reprices the rows.
                if (isCancelVip)
                {
                    vipInfo = null;
                    isIntegral = false;
                    vipType = string.Empty;
                    vipNo = string.Empty;
                    UIHelper.SetText(lblVipNo, string.Empty);
                    UIHelper.SetText(lblvipIntegral, "0");
                    UIHelper.SetText(lblvipMoeny, "0.00");
                    UIHelper.SetText(lblVipName, string.Empty);
                    // SetPricePrc is used when no member limit price exists.
                    if (BizPrice.GetIsExistLimitPrc())//如果存在会员限价时，则执行清除会员价时，需重算商品的实际价格
                        NewSetPricePrc();
                    else
                        SetPricePrc();
                    MILELOR.Cloud.POS.Pub.ShowDisplay.ShowDisVipInfo(null);
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged and nothing is shown to the user.
                MILELOR.Utility.Log.WriteLog(typeof(FrmMain), ex.Message);
            }
        }



        #region //  买送

        /// <summary>
        /// 买赠模式
        /// </summary>
        /// <param name="giveResult"></param>
        private void SpecOrderGive_Instance(MILELOR.Cloud.POS.Model.SpecGiveResult giveResult)
        {
            try
            {
                // Returns without changes or a total refresh when the give result failed.
                if (!giveResult.bResult) return;
                //主数量送
                List<EvenGive> evenGiveList = giveResult.EvevGiveList.Where(t => t.clsbrand_flag == "0").OrderBy(t => t.sheet_no).ToList();
                // Main-quantity rules (clsbrand_flag "0") run first, sorted by sheet_no. Then come
                // auxiliary-quantity rules ("1") and amount rules ("2") in list order. Rules with
                // any other flag are ignored.
                foreach (var tmpGive in evenGiveList)
                {
                    // Each rule works on the value from CopyValue rather than on the list entry
                    // itself.
                    EvenGive tmp_zb = BizSpecGiveInstance.Instance.CopyValue<EvenGive, EvenGive>(tmpGive);


                    // Steps must stay in order: EvenGive_Spec fills modelGifts from the current
                    // rows, SendShop splits those quantities into gift rows, and then
                    // EvenGive_Spec_AddAmt runs on the updated listUserItem.
                    Dictionary<int, decimal> modelGifts = new Dictionary<int, decimal>();//关联行号
                    // 卖送买赠，框出相应的赠品数量,key=主销售Id，val=赠品数量
                    BizSpecGiveInstance.Instance.EvenGive_Spec(tmp_zb, listUserItem, modelGifts);

                    //UI
                    SpecOrderGive_Instance_SendShop(tmp_zb, modelGifts);

                    BizSpecGiveInstance.Instance.EvenGive_Spec_AddAmt(tmp_zb, listUserItem);

                    
                }

                //辅数量送
                List<EvenGive> fuEvenGiveList = giveResult.EvevGiveList.Where(t => t.clsbrand_flag == "1").ToList();
                // Same three steps as the main-quantity group, applied to auxiliary-quantity
                // rules.
                foreach (var tmpGive in fuEvenGiveList)
                {                    EvenGive tmp_zb = BizSpecGiveInstance.Instance.CopyValue<EvenGive, EvenGive>(tmpGive);
                    Dictionary<int, decimal> modelGifts = new Dictionary<int, decimal>();//关联行号
                    //卖送买赠，框出相应的赠品数量,key=主销售Id，val=赠品数量
                    BizSpecGiveInstance.Instance.EvenGive_Spec(tmp_zb, listUserItem, modelGifts);

                    //UI
                    SpecOrderGive_Instance_SendShop(tmp_zb, modelGifts);

                    BizSpecGiveInstance.Instance.EvenGive_Spec_AddAmt(tmp_zb, listUserItem);
                }


                //金额送
                List<EvenGive> amtEvenGiveList = giveResult.EvevGiveList.Where(t => t.clsbrand_flag == "2").ToList();
                // Same three steps again for amount rules, on rows already changed by the earlier
                // groups.
                foreach (var tmpGive in amtEvenGiveList)
                {
                    EvenGive tmp_zb = BizSpecGiveInstance.Instance.CopyValue<EvenGive, EvenGive>(tmpGive);
                    Dictionary<int, decimal> modelGifts = new Dictionary<int, decimal>();//关联行号
                    //卖送买赠，框出相应的赠品数量,key=主销售Id，val=赠品数量
                    BizSpecGiveInstance.Instance.EvenGive_Spec(tmp_zb, listUserItem, modelGifts);

                    //UI
                    SpecOrderGive_Instance_SendShop(tmp_zb, modelGifts);


                    BizSpecGiveInstance.Instance.EvenGive_Spec_AddAmt(tmp_zb, listUserItem);

                 
                }

                //UI
                StatisTotal(true);
            }
            catch (System.Exception ex)
            {
                // Errors are logged at debug level, and StatisTotal is skipped for whatever was
                // applied before the failure.
                MILELOR.Utility.Log.WriteDebug(typeof(FrmMain), ex);
                return;
            }

        }



        /// <summary>
        /// 买赠弹出商品
        /// </summary>
        /// <param name="tmpGive"></param>
        /// <param name="flowIdDic">< 原销售流水,赠品数量 ></param>
        private void SpecOrderGive_Instance_SendShop(EvenGive tmpGive, Dictionary<int, decimal> flowIdDic)
        {
            // An empty map adds no rows.
            if (flowIdDic.Any())
            {
                foreach (KeyValuePair<int, decimal> dic in flowIdDic)
                {
                    // Each key is a sale row's Order number.
                    UserItem usrItem = listUserItem.FirstOrDefault(t => t.Order == dic.Key);

                    // Lowers the sale row by the gift quantity and resets its amount to price
                    // times the new quantity, dropping any add-on amount. For example, quantity 5
                    // at 10.00 with 2 gifted becomes 3 for 30.00.
                    usrItem.item_qty = usrItem.item_qty - Utils.ToDecimal(dic.Value);
                    usrItem.sale_amt = usrItem.sale_prc * usrItem.item_qty;//不补差價和加價，只剩數量

                    DAL.DalItemInfo dalItemInfo = new DAL.DalItemInfo();
                    MILELOR.Cloud.POS.Model.bi_item itemInfo = dalItemInfo.GetItemInfo(SysPara.softid, usrItem.itemInfo.item_id.ToString());
                    // The rule's add-on amount is spread per gift unit. For example, addAmt 4.00
                    // over 2 gifts gives 2.00 each.
                    decimal add_amt = tmpGive.addAmt / Utils.ToDecimal(dic.Value);
                    // Adds the gift row with the rule's sheet number and the gift quantity, then
                    // refreshes the grid for each entry.
                    AddDataGridView(itemInfo, "B0", tmpGive.sheet_no, false, Utils.ToDecimal(dic.Value), add_amt);
                    ReflashDataGridView();
                }
            }
        }

        #endregion
    }
}
